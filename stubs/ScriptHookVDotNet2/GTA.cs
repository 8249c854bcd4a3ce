// Stand-in for the game's script host (ScriptHookVDotNet2) and its game world, which cannot be had
// outside the game: only the members that MoreBodyGuards.cs and MenuController.cs call, plus what a
// host needs to load a game, report keys and raise events on a script. The world is a plain list of
// peds and vehicles; nothing moves, fights or is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GTA.Math;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        /// <summary>Milliseconds the host waits between two ticks of this script.</summary>
        public int Interval { get; set; }

        public void RaiseTick() { Tick?.Invoke(this, EventArgs.Empty); }
        public void RaiseKeyDown(Keys key) { KeyDown?.Invoke(this, new KeyEventArgs(key)); }
        public void RaiseKeyUp(Keys key) { KeyUp?.Invoke(this, new KeyEventArgs(key)); }
    }

    public sealed class ScriptSettings
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Reads an ini file; the path is the host's Windows form, relative to the game's folder.</summary>
        public static ScriptSettings Load(string path)
        {
            var settings = new ScriptSettings();
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path))
                return settings;
            string section = "";
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2).Trim();
                else if (equals > 0)
                    settings.values[section + "]" + line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return settings;
        }

        public T GetValue<T>(string section, string name, T defaultvalue)
        {
            string text;
            if (!values.TryGetValue(section + "]" + name, out text))
                return defaultvalue;
            try
            {
                if (typeof(T).IsEnum)
                    return (T)Enum.Parse(typeof(T), text, true);
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
            {
                return defaultvalue;
            }
        }
    }

    public static class Game
    {
        /// <summary>The keys that the host reports as pressed in the current frame.</summary>
        public static readonly HashSet<Keys> PressedKeys = new HashSet<Keys>();

        public static Player Player { get; private set; }

        static Game() { Load(); }

        /// <summary>Starts a new game: an empty world and a player at (0,0,0) facing +Y, in a group of its own.</summary>
        public static void Load()
        {
            World.Peds.Clear();
            World.Vehicles.Clear();
            PressedKeys.Clear();
            Player = new Player(World.CreatePed("player", new Vector3(0, 0, 0)));
            Player.Character.Group = 1;
        }
    }

    public sealed class Player
    {
        internal Player(Ped character) { Character = character; }

        public Ped Character { get; }
        public bool IsDead { get { return Character.IsDead; } }
    }

    public static class World
    {
        static int nextHandle = 1;

        public static readonly List<Ped> Peds = new List<Ped>();
        public static readonly List<Vehicle> Vehicles = new List<Vehicle>();

        public static Ped CreatePed(string model, Vector3 position)
        {
            var ped = new Ped(nextHandle++, model, position);
            Peds.Add(ped);
            return ped;
        }

        public static Vehicle CreateVehicle(VehicleHash model, Vector3 position)
        {
            var vehicle = new Vehicle(model, position);
            Vehicles.Add(vehicle);
            return vehicle;
        }
    }

    public sealed class Ped
    {
        internal Ped(int handle, string model, Vector3 position)
        {
            Handle = handle;
            Model = model;
            Position = position;
        }

        public int Handle { get; }
        public string Model { get; }
        public Vector3 Position { get; }
        public Vector3 ForwardVector { get; } = new Vector3(0, 1, 0);
        public bool IsDead { get; private set; }
        /// <summary>A ped the script created stays in the world until the script releases it.</summary>
        public bool IsPersistent { get; private set; } = true;
        /// <summary>The group the ped belongs to; 0 is none.</summary>
        public int Group { get; internal set; }
        /// <summary>Each native applied to the ped, by name with its other arguments.</summary>
        public List<string> Natives { get; } = new List<string>();
        public Tasks Task { get; } = new Tasks();
        public WeaponCollection Weapons { get; } = new WeaponCollection();

        public void Kill() { IsDead = true; }
        public void MarkAsNoLongerNeeded() { IsPersistent = false; }
    }

    public sealed class Tasks
    {
        /// <summary>The stand-in's peds run no tasks, so there is nothing to clear.</summary>
        public void ClearAllImmediately() { }
    }

    public sealed class WeaponCollection
    {
        /// <summary>Each weapon the ped carries, with its ammo.</summary>
        public Dictionary<WeaponHash, int> Ammo { get; } = new Dictionary<WeaponHash, int>();
        public WeaponHash? Current { get; private set; }

        public void Give(WeaponHash weapon, int ammo, bool equipNow, bool isAmmoLoaded)
        {
            Ammo[weapon] = ammo;
            if (equipNow)
                Current = weapon;
        }
    }

    public sealed class Vehicle
    {
        internal Vehicle(VehicleHash model, Vector3 position)
        {
            Model = model;
            Position = position;
        }

        public VehicleHash Model { get; }
        public Vector3 Position { get; }
    }

    public enum WeaponHash { Unarmed, Pistol, MicroSMG, AssaultSMG }

    public enum VehicleHash
    {
        Adder, EntityXF, Insurgent2, Insurgent, Sandking, Lectro, Ztype, Turismor, Infernus, Cheetah,
        Akuma, Monster, Kuruma2, Bus, Hydra, Maverick, Titan, Buzzard, Cargobob, Cargoplane,
        Dodo, Savage, Valkyrie, Annihilator, Rhino, Blimp, Airtug, Caddy, Mower, Tractor
    }
}
