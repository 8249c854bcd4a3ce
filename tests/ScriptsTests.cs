/*
 * Checks the bodyguard and menu scripts by replaying keys and ticks and then reading World.Peds,
 * World.Vehicles and the console text. Game, World and the pressed-key set are static, so the
 * constructor resets them with Game.Load, and xUnit makes a new instance for each test. Every key
 * is raised on each script and followed by one tick, after which the keys are cleared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using Xunit;

// Drives both scripts as the host does: every Script in the library is created, then gets key
// events and ticks.
public class ScriptsTests
{
    /// <summary>
    /// Expected spawn point: after Game.Load the player stands at the origin facing +Y, so five
    /// units ahead is (0,0,0) + (0,1,0)*5 = (0,5,0).
    /// </summary>
    static readonly Vector3 Ahead = new Vector3(0, 5, 0);
    /// <summary>
    /// Catches console output, where the menu draws itself; the menu tests read and clear it.
    /// </summary>
    readonly StringWriter screen = new StringWriter();
    List<Script> scripts;

    public ScriptsTests()
    {
        Console.SetOut(screen);
        Start();
    }

    void Start()
    {
        Game.Load();
        scripts = typeof(MoreBodyGuards).Assembly.GetTypes()
            .Where(type => type.IsSubclassOf(typeof(Script)))
            .Select(type => (Script)Activator.CreateInstance(type))
            .ToList();
    }

    void Press(params Keys[] keys)
    {
        foreach (Keys key in keys)
        {
            Game.PressedKeys.Add(key);
            scripts.ForEach(script => script.RaiseKeyDown(key));
            scripts.ForEach(script => script.RaiseKeyUp(key));
            Tick();
        }
    }

    void Tick()
    {
        scripts.ForEach(script => script.RaiseTick());
        // Cleared after the tick rather than before, so every script's tick still sees the key
        // just pressed.
        Game.PressedKeys.Clear();
    }

    /// <summary>
    /// Every ped but the player, dead ones included, since nothing removes a ped from World.Peds.
    /// </summary>
    static List<Ped> Bodyguards { get { return World.Peds.Where(ped => ped != Game.Player.Character).ToList(); } }

    [Fact]
    public void SettingsComeFromTheIni()
    {
        Directory.CreateDirectory("scripts");
        File.WriteAllText("scripts/MoreBodyGuards.ini", "[Settings]\nMaxBodyGuards=2\nSpawnKuruma=F5\n");
        try
        {
            // Runs again because the scripts made by the constructor existed before this ini file.
            Start();
            Press(Keys.K, Keys.K, Keys.K, Keys.F1);
            Assert.Equal(2, Bodyguards.Count);
            Assert.Empty(World.Vehicles);
            Press(Keys.F5);
            Assert.Equal(VehicleHash.Kuruma2, World.Vehicles.Single().Model);
        }
        finally
        {
            Directory.Delete("scripts", true);
        }
    }

    [Fact]
    public void KSpawnsAnArmedBodyguardInThePlayersGroupUpToTheCap()
    {
        Press(Keys.K);
        Ped guard = Bodyguards.Single();
        Assert.Equal(Ahead, guard.Position);
        Assert.Contains(guard.Model, new[] { "s_m_y_barman_01", "s_m_y_airworker", "s_m_y_ammucity_01" });
        Assert.Equal(Game.Player.Character.Group, guard.Group);
        Assert.Equal(14, guard.Natives.Count);
        Assert.Equal("SET_PED_ACCURACY(100)", guard.Natives.Last());
        Assert.Equal(new[] { WeaponHash.Pistol, WeaponHash.AssaultSMG, WeaponHash.Unarmed, WeaponHash.MicroSMG }, guard.Weapons.Ammo.Keys.ToArray());
        Assert.Equal(3444, guard.Weapons.Ammo[WeaponHash.Pistol]);
        Assert.Equal(WeaponHash.Unarmed, guard.Weapons.Current);

        // Five presses in all but only four guards, so the cap here is four.
        Press(Keys.K, Keys.K, Keys.K, Keys.K);
        Assert.Equal(4, Bodyguards.Count);
    }

    [Fact]
    public void LKillsAndRemovesTheNewestBodyguard()
    {
        Press(Keys.K, Keys.K, Keys.K, Keys.K, Keys.L);
        Assert.Equal(new[] { false, false, false, true }, Bodyguards.Select(ped => ped.IsDead));
        // A fifth ped appears after L, so L also took the dead guard off the script's list,
        // freeing a place under the cap.
        Press(Keys.K);
        Assert.Equal(5, Bodyguards.Count);

        Press(Keys.L, Keys.L, Keys.L, Keys.L, Keys.L);
        Assert.All(Bodyguards, ped => Assert.True(ped.IsDead));
    }

    [Fact]
    public void SpawnKeySpawnsAnArmouredKurumaAhead()
    {
        Press(Keys.F1);
        Vehicle car = World.Vehicles.Single();
        Assert.Equal(VehicleHash.Kuruma2, car.Model);
        Assert.Equal(Ahead, car.Position);
    }

    [Fact]
    public void ADeadBodyguardIsDroppedSoKSpawnsAgain()
    {
        Press(Keys.K, Keys.K, Keys.K, Keys.K);
        Bodyguards[1].Kill();
        // This tick lets the scripts drop the dead guard before K is pressed.
        Tick();
        Press(Keys.K);
        Assert.Equal(5, Bodyguards.Count);
    }

    [Fact]
    public void WhenThePlayerDiesEveryBodyguardIsKilled()
    {
        Press(Keys.K, Keys.K, Keys.K);
        Game.Player.Character.Kill();
        Tick();
        Assert.All(Bodyguards, ped => Assert.True(ped.IsDead));
    }

    [Fact]
    public void F11ShowsTheMenuThenTogglesIt()
    {
        Press(Keys.F11);
        Assert.Contains("MoreBodyGuards", screen.ToString());
        Assert.Contains("> Spawn Bodyguard", screen.ToString());
        Assert.Contains("  Cars", screen.ToString());

        screen.GetStringBuilder().Clear();
        Press(Keys.F11);
        // Nothing is drawn while the menu is hidden, so an empty screen means this F11 closed it.
        Assert.Equal("", screen.ToString());
        Press(Keys.F11);
        Assert.Contains("Spawn Bodyguard", screen.ToString());
    }

    [Fact]
    public void TheMenusSpawnBodyguardSpawnsOneAsKDoes()
    {
        Press(Keys.K, Keys.F11, Keys.Enter);
        Assert.Equal(2, Bodyguards.Count);
        Ped byKey = Bodyguards[0], byMenu = Bodyguards[1];
        Assert.Equal(byKey.Natives, byMenu.Natives);
        Assert.Equal(byKey.Weapons.Ammo.OrderBy(weapon => weapon.Key), byMenu.Weapons.Ammo.OrderBy(weapon => weapon.Key));
        Assert.Equal(WeaponHash.Unarmed, byMenu.Weapons.Current);
        Assert.Equal(Game.Player.Character.Group, byMenu.Group);
        Assert.Equal(Ahead, byMenu.Position);
    }

    [Fact]
    public void CarsOpensThirtyCarsThatEachSpawnAhead()
    {
        Press(Keys.F11, Keys.Down, Keys.Enter);
        Assert.Contains("> Spawn Adder", screen.ToString());
        // Enter spawns the highlighted car and Down moves on; after the thirtieth, Down wraps back
        // to the first.
        for (int i = 0; i < 30; i++)
            Press(Keys.Enter, Keys.Down);

        Assert.Equal(30, World.Vehicles.Select(car => car.Model).Distinct().Count());
        Assert.Equal(VehicleHash.Adder, World.Vehicles.First().Model);
        Assert.Equal(VehicleHash.Tractor, World.Vehicles.Last().Model);
        Assert.All(World.Vehicles, car => Assert.Equal(Ahead, car.Position));
    }
}
