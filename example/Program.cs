// Does the script host's part, so that the scripts' jobs can be run by hand: run it from the
// repository root, which stands for the game's folder. It creates every Script in MoreBodyGuards.dll,
// then takes one command a line from standard input: a key name (K, L, F1, F11, Up, Down, Enter,
// Back, ...), "die" (the player dies) or "kill N" (the ped with handle N dies). Each is followed by a
// tick of every script and a listing of the world.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GTA;

static class Program
{
    static void Main()
    {
        string library = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MoreBodyGuards.dll");
        List<Script> scripts = Assembly.LoadFrom(library).GetTypes()
            .Where(type => type.IsSubclassOf(typeof(Script)))
            .Select(type => (Script)Activator.CreateInstance(type))
            .ToList();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string command = line.Trim();
            int handle;
            Ped shot = null;
            Game.PressedKeys.Clear();
            if (command == "die")
                Game.Player.Character.Kill();
            else if (command.StartsWith("kill ") && int.TryParse(command.Substring(5), out handle)
                && (shot = World.Peds.Find(ped => ped.Handle == handle)) != null)
                shot.Kill();
            else if (Enum.IsDefined(typeof(Keys), command))
            {
                Keys key = (Keys)Enum.Parse(typeof(Keys), command);
                Game.PressedKeys.Add(key);
                scripts.ForEach(script => script.RaiseKeyDown(key));
                scripts.ForEach(script => script.RaiseKeyUp(key));
            }
            else
            {
                Console.WriteLine("unknown command: " + line);
                continue;
            }
            Console.WriteLine("command: " + command);
            scripts.ForEach(script => script.RaiseTick());
            PrintWorld();
        }
    }

    static void PrintWorld()
    {
        Console.WriteLine("player: handle " + Game.Player.Character.Handle + (Game.Player.IsDead ? ", dead" : ", alive"));
        foreach (Ped ped in World.Peds)
        {
            Console.WriteLine("ped " + ped.Handle + " " + ped.Model + " at " + ped.Position + ", group " + ped.Group
                + (ped.IsDead ? ", dead" : ", alive") + (ped.IsPersistent ? "" : ", released"));
            if (ped.Weapons.Ammo.Count > 0)
                Console.WriteLine("  weapons: " + string.Join(", ", ped.Weapons.Ammo.Select(weapon => weapon.Key + " " + weapon.Value))
                    + "; equipped " + ped.Weapons.Current);
            if (ped.Natives.Count > 0)
                Console.WriteLine("  natives: " + string.Join(", ", ped.Natives));
        }
        foreach (Vehicle vehicle in World.Vehicles)
            Console.WriteLine("vehicle " + vehicle.Model + " at " + vehicle.Position);
        Console.WriteLine();
    }
}
