/*
 * Lets the player spawn armed companion peds that join the player's group, dismiss them, and spawn
 * a vehicle in front of the player. The constructor reads the companion cap and the vehicle key
 * from the ini file and hooks the key and tick handlers. The bodyguard list is the shared state:
 * OnKeyDown appends to it or pops from it, and OnTick prunes it. Because dead entries are pruned
 * every tick, their slots become free for new spawns.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using GTA.Math;
using System.Collections.Generic;

public partial class MoreBodyGuards : Script
{
    
    /// <summary>
    /// The ini reads fall back to 4 companions and F1 when the keys are absent. Interval 10
    /// requests OnTick roughly every 10 ms.
    /// </summary>
    public MoreBodyGuards()
    {
        max_companions = 4;
        bodyguard = new List<Ped>();
        IniSettings = ScriptSettings.Load("scripts\\MoreBodyGuards.ini");
        Tick += OnTick;
        KeyUp += OnKeyUp;
        KeyDown += OnKeyDown;
        Interval = 10;
        max_companions = IniSettings.GetValue<Int32>("Settings", "MaxBodyGuards", 4);
        spawn_kuruma = IniSettings.GetValue<Keys>("Settings", "SpawnKuruma", Keys.F1);
    }

    void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.K)
        {
            // K spawns only while the list is below the cap, so at the cap the press does nothing.
            if (bodyguard.Count < max_companions)
            {
                Ped Player = Game.Player.Character;
                // The spawn point is five units ahead of the player along the direction the player
                // faces.
                Vector3 position = Player.Position + (Player.ForwardVector * 5);
                List<string> ped_list = new List<string>();
                ped_list.Add("s_m_y_barman_01");
                ped_list.Add("s_m_y_airworker");
                ped_list.Add("s_m_y_ammucity_01");

                // Next's upper bound is exclusive, so the index is 0 to 2 and each of the three
                // models can be picked.
                Random rnd = new Random();
                Ped companion = World.CreatePed(ped_list[rnd.Next(0, ped_list.Count)], position);
                bodyguard.Add(companion);

                // Puts the companion into the same ped group as the player.
                int playerGroup = Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Player.Handle);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, companion.Handle, playerGroup);
                companion.Task.ClearAllImmediately();
                Function.Call((Hash)0x971D38760FBC02EF, companion, true);
                Function.Call((Hash)0x3EDCB0505123623B, companion, true);
                Function.Call((Hash)0xF5F6378C4F3419D3, companion, 1000);
                Function.Call((Hash)0xF0A4F1BBF4FA7497, companion, false);
                Function.Call((Hash)0xEBD76F2359F190AC, companion, false);
                Function.Call((Hash)0xC514825C507E3736, companion, true);
                Function.Call(Hash.SET_PED_CAN_RAGDOLL, companion, false);
                Function.Call((Hash)0xDF993EE5E90ABA25, companion, false);
                Function.Call((Hash)0xBC0ED94165A48BC2, companion, true);
                Function.Call((Hash)0x4455517B28441E60, companion, true);
                Function.Call((Hash)0xED7F7EFE9FABF340, companion, true);
                Function.Call((Hash)0xCEA04D83135264CC, companion, 300);
                Function.Call((Hash)0x6B7A646C242A7059, companion, true);
                Function.Call((Hash)0x7AEFB85C1D49DEB6, companion, 100);
                companion.Weapons.Give(WeaponHash.Pistol, 3444, false, true);
                companion.Weapons.Give(WeaponHash.AssaultSMG, 3444, false, true);
                // Unarmed is the only weapon given with equip set to true, so the companion
                // carries the three guns but starts with none in hand.
                companion.Weapons.Give(WeaponHash.Unarmed, 0, true, true);
                companion.Weapons.Give(WeaponHash.MicroSMG, 3444, false, true);
            }
        }

        // L dismisses the most recently spawned companion first, and the count check keeps an
        // empty list from being indexed.
        if (e.KeyCode == Keys.L && bodyguard.Count > 0)
        {
            bodyguard[bodyguard.Count - 1].Kill();
            bodyguard[bodyguard.Count - 1].MarkAsNoLongerNeeded();
            bodyguard.RemoveAt(bodyguard.Count - 1);
        }
            
        // This check is independent of the K and L checks, so binding K or L in the ini makes one
        // press trigger both actions.
        if (e.KeyCode == spawn_kuruma)
        {
            Ped Player = Game.Player.Character;
            Vector3 position = Player.Position + (Player.ForwardVector * 5);
            World.CreateVehicle(VehicleHash.Kuruma2, position);
        }

    }

    void OnTick(object sender, EventArgs e)
    {
        Player player = Game.Player;
        if (player.IsDead && bodyguard.Count > 0)
        {
            // The loop runs backward so that RemoveAt never shifts an index that has not been
            // visited yet.
            for (int i = bodyguard.Count - 1; i >= 0; i--) {
                bodyguard[i].Kill();
                bodyguard[i].MarkAsNoLongerNeeded();
                bodyguard.RemoveAt(i);
            }
        }
        // Dead companions are released to the game and removed so they stop counting toward the cap.
        for (int i = bodyguard.Count - 1; i >= 0; i--)
        {
            if (bodyguard[i].IsDead)
            {
                bodyguard[i].MarkAsNoLongerNeeded();
                bodyguard.RemoveAt(i);
            }

        }
    }
    
    void OnKeyUp(object sender, KeyEventArgs e)
    {
    }
}
