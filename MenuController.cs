using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using GTA.Math;
using NativeUI;

internal partial class MenuController : Script 
{
	/// <summary>
	/// Wires input and per-frame handlers; the menus themselves are built on the first F11 press,
	/// not here.
	/// </summary>
	public MenuController()
	{
		// Holds every companion spawned this session, while the companion field only keeps the
		// most recent one.
		bodyguard = new List<Ped>();
		KeyUp += OnKeyUp;
		Tick += OnTick;

		// Must exist before the first tick, because OnTick calls into it unconditionally.
		_menuPool = new MenuPool();
	}
	
	/// <summary>
	/// Neither menu holds list items, so this has nothing to react to.
	/// </summary>
	void OnListChange(UIMenu sender, UIMenuListItem list, int index)
	{

	}
	
	/// <summary>
	/// Neither menu holds checkbox items either.
	/// </summary>
	public void OnCheckboxChange(UIMenu sender, UIMenuCheckboxItem checkbox, bool Checked)
	{
		
	}
	
	/// <summary>
	/// KeyUp fires once per release, so holding F11 does not keep toggling the menu.
	/// </summary>
	void OnKeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.F11)
		{
			StartUpMenu();
		}
	}
	
	/// <summary>
	/// ProcessMenus draws the open menu and reads its input each frame; without this call nothing
	/// appears even when Visible is true.
	/// </summary>
	void OnTick(object sender, System.EventArgs e)
	{
		_menuPool.ProcessMenus();
	}
	
	/// <summary>
	/// One handler serves both menus. Sender tells them apart, and index is the item's position in
	/// the order it was added.
	/// </summary>
	void OnItemSelect(UIMenu sender, UIMenuItem selectedItem, int index)
	{
		// Index 1 ("Cars") has no case here because BindMenuToItem opens Sub2 for it.
		if (sender == mainMenu)
		{
			switch(index)
			{
			
				case 0:
              List<string> model = new List<string>() // list of ped models the bodyguard is picked from
				  { "s_m_y_barman_01", "s_m_y_airworker","s_m_y_ammucity_01"};
				  Ped player = Game.Player.Character; // gets the player character
                 // ForwardVector is unit length, so facing +Y from (100, 200, 30) gives (100, 205,
                 // 30).
                 Vector3 PlayerPos = player.Position + player.ForwardVector * 5; // spawn point 5 units in front of the player
                 var random = new System.Random(); 
                 
          			// Next's upper bound is exclusive, so this yields 0, 1 or 2 here and stays in
          			// range if models are added or removed.
          			companion = World.CreatePed(model[random.Next(0, model.Count)],PlayerPos); // spawns a random ped from @model
				 bodyguard.Add(companion);
				
				var groupnumber = Function.Call<int>(Hash.GET_PED_GROUP_INDEX, player.Handle); //gets the player's group index
				// Joining the player's group is what makes the ped follow the player and fight on
				// their side.
				Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, companion.Handle, groupnumber);
				
				// Drops whatever task the ped was created with before the behaviour flags below
				// are applied.
				companion.Task.ClearAllImmediately();
				Function.Call(Hash.SET_PED_KEEP_TASK, companion, true);
				Function.Call(Hash.SET_PED_INFINITE_AMMO, companion, true);
				Function.Call(Hash.SET_PED_MAX_HEALTH, companion, 1000);
				Function.Call(Hash.SET_PED_RAGDOLL_ON_COLLISION, companion, false);
				Function.Call(Hash.SET_PED_SUFFERS_CRITICAL_HITS, companion, false);
				Function.Call(Hash.SET_PED_CAN_PEEK_IN_COVER, companion, true);
				// Together with the collision and player-impact ragdoll flags, the ped stays on
				// its feet when hit or bumped.
				Function.Call(Hash.SET_PED_CAN_RAGDOLL, companion, false);
				Function.Call(Hash.SET_PED_CAN_RAGDOLL_FROM_PLAYER_IMPACT, companion, false);
				Function.Call(Hash.SET_PED_GET_OUT_UPSIDE_DOWN_VEHICLE, companion, true);
				Function.Call(Hash.SET_PED_PATH_AVOID_FIRE, companion, true);
				Function.Call(Hash.SET_PED_CAN_SWITCH_WEAPON, companion, true);
				Function.Call(Hash.SET_PED_ARMOUR, companion, 300);
				Function.Call(Hash.SET_PED_CAN_EVASIVE_DIVE, companion, true);
				// Accuracy runs from 0 to 100, so this is the maximum.
				Function.Call(Hash.SET_PED_ACCURACY, companion, 100);
				
				// Arguments are weapon, ammo, equip now and ammo loaded. Only Unarmed is equipped,
				// so the three guns are carried but not held at spawn, and weapon switching is
				// enabled above.
				companion.Weapons.Give(WeaponHash.Pistol, 3444, false, true);
				companion.Weapons.Give(WeaponHash.MicroSMG, 3444, false, true);
				companion.Weapons.Give(WeaponHash.Unarmed, 0, true, true);
				companion.Weapons.Give(WeaponHash.AssaultSMG, 3444, false, true);
				 
				break;
			}
		}
		
		
		
		
//-----------------------------Set Company Cars-----------------------//
		if (sender == Sub2)
		{
			// Case numbers must match the order items are added in SubMenu2; inserting or
			// reordering an item there shifts every case after it.
			switch(index)
			{
				case 0:
				// Switch sections share one scope in C#, so each case declares differently named
				// locals. The player is read at selection time so the vehicle appears at the
				// current position.
				Ped adder = Game.Player.Character; // gets the player character
                 Vector3 Adder = adder.Position + adder.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Adder,Adder);
				 break;
				 
				 case 1:
				 Ped entity = Game.Player.Character; // gets the player character
                 Vector3 Entity = entity.Position + entity.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.EntityXF,Entity);
				break;
				
				case 2:
				Ped insurgentw = Game.Player.Character; // gets the player character
                 Vector3 Insurgentw = insurgentw.Position + insurgentw.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Insurgent2,Insurgentw);
				break;
				
				case 3:
				Ped insurgentg = Game.Player.Character; // gets the player character
                 Vector3 Insurgentg = insurgentg.Position + insurgentg.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Insurgent,Insurgentg);
				break;
				
				case 4:
				Ped sandking = Game.Player.Character; // gets the player character
                 Vector3 Sandking = sandking.Position + sandking.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Sandking,Sandking);
				break;
				
				case 5:
				Ped lectro = Game.Player.Character; // gets the player character
                 Vector3 Lectro = lectro.Position + lectro.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Lectro,Lectro);
				break;
				
				case 6:
				Ped ztype = Game.Player.Character; // gets the player character
                 Vector3 Ztype = ztype.Position + ztype.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Ztype,Ztype);
				break;
				
				case 7:
				Ped turismor = Game.Player.Character; // gets the player character
                 Vector3 Turismor = turismor.Position + turismor.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Turismor,Turismor);
				break;
				
				case 8:
				Ped infernus = Game.Player.Character; // gets the player character
                 Vector3 Infernus = infernus.Position + infernus.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Infernus,Infernus);
				break;
				
				case 9:
				Ped cheetah = Game.Player.Character; // gets the player character
                 Vector3 Cheetah = cheetah.Position + cheetah.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Cheetah,Cheetah);
				break;
				
				case 10:
				Ped akuma = Game.Player.Character; // gets the player character
                 Vector3 Akuma = akuma.Position + akuma.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Akuma,Akuma);
				break;
				
				case 11:
				Ped monster = Game.Player.Character; // gets the player character
                 Vector3 Monster = monster.Position + monster.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Monster,Monster);
				break;
				
				case 12:
				Ped kuruma = Game.Player.Character; // gets the player character
                 Vector3 Kuruma = kuruma.Position + kuruma.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Kuruma2,Kuruma);
				break;
				
				case 13:
				Ped bus = Game.Player.Character; // gets the player character
                 Vector3 Bus = bus.Position + bus.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Bus,Bus);
				break;
				
				case 14:
				Ped hydra = Game.Player.Character; // gets the player character
                 Vector3 Hydra = hydra.Position + hydra.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Hydra,Hydra);
				break;
				
				case 15:
				Ped maverick = Game.Player.Character; // gets the player character
                 Vector3 Maverick = maverick.Position + maverick.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Maverick,Maverick);
				break;
				
				case 16:
				Ped titan = Game.Player.Character; // gets the player character
                 Vector3 Titan = titan.Position + titan.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Titan,Titan);
				break;
				
				case 17:
				Ped buzzard = Game.Player.Character; // gets the player character
                 Vector3 Buzzard = buzzard.Position + buzzard.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Buzzard,Buzzard);
				break;
				
				case 18:
				Ped cargobob = Game.Player.Character; // gets the player character
                 Vector3 Cargobob = cargobob.Position + cargobob.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Cargobob,Cargobob);
				break;
				
				case 19:
				Ped cargoplane = Game.Player.Character; // gets the player character
                 Vector3 Cargoplane = cargoplane.Position + cargoplane.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Cargoplane,Cargoplane);
				break;
				
				case 20:
				Ped dodo = Game.Player.Character; // gets the player character
                 Vector3 Dodo = dodo.Position + dodo.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Dodo,Dodo);
				break;
				
				case 21:
				Ped savage = Game.Player.Character; // gets the player character
                 Vector3 Savage = savage.Position + savage.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Savage,Savage);
				break;
				
				case 22:
				Ped valkyrie = Game.Player.Character; // gets the player character
                 Vector3 Valkyrie = valkyrie.Position + valkyrie.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Valkyrie,Valkyrie);
				break;
				
				case 23:
				Ped annihilator = Game.Player.Character; // gets the player character
                 Vector3 Annihilator = annihilator.Position + annihilator.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Annihilator,Annihilator);
				break;
				
				case 24:
				Ped rhino = Game.Player.Character; // gets the player character
                 Vector3 Rhino = rhino.Position + rhino.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Rhino,Rhino);
				break;
				
				case 25:
				Ped blimp = Game.Player.Character; // gets the player character
                 Vector3 Blimp = blimp.Position + blimp.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Blimp,Blimp);
				break;
				
				case 26:
				Ped airtug = Game.Player.Character; // gets the player character
                 Vector3 Airtug = airtug.Position + airtug.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Airtug,Airtug);
				break;
				
				case 27:
				Ped caddy = Game.Player.Character; // gets the player character
                 Vector3 Caddy = caddy.Position + caddy.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Caddy,Caddy);
				break;
				
				case 28:
				Ped mower = Game.Player.Character; // gets the player character
                 Vector3 Mower = mower.Position + mower.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Mower,Mower);
				break;
				
				case 29:
				Ped tractor = Game.Player.Character; // gets the player character
                 Vector3 Tractor = tractor.Position + tractor.ForwardVector * 5; // spawn point 5 units in front of the player
				 World.CreateVehicle(VehicleHash.Tractor,Tractor);
				break;
			}
		}
	}
	
	
	/// <summary>
	/// The first call builds both menus and shows the main one. Later calls hide whichever menu is
	/// open, or show the main one when none is, so handlers are subscribed once.
	/// </summary>
	private UIMenu StartUpMenu()
	{
		if (mainMenu != null)
		{
			mainMenu.Visible = !mainMenu.Visible && !Sub2.Visible;
			Sub2.Visible = false;
			return mainMenu;
		}
		
		// Reached only once, since mainMenu stays non-null afterwards.
		mainMenu = new UIMenu("MoreBodyGuards", "~b~MoreBodyGuards Menu Version");
        _menuPool.Add(mainMenu);
		
		UIMenuItem SpawnBodyGuard = new UIMenuItem("Spawn Bodyguard", "Spawns a bodyguard. WARNING If you spawn too many like 5-6 they might attack eachother! Recommended amount to spawn is 4");
		mainMenu.AddItem(SpawnBodyGuard);
		
		UIMenuItem CompanyCars = new UIMenuItem("Cars");
		mainMenu.AddItem(CompanyCars);
		
		// Sub2 selections arrive through this same handler, subscribed in SubMenu2.
		mainMenu.OnItemSelect += OnItemSelect;
        mainMenu.OnCheckboxChange += OnCheckboxChange;
        mainMenu.OnListChange += OnListChange;
		mainMenu.OnListChange += OnListChange;
		
		
		
		
		// Resets the highlighted item to the first entry now that all items are added.
		mainMenu.RefreshIndex();
		// SubMenu2 assigns the Sub2 field that OnItemSelect compares sender against. Until this
		// runs Sub2 is null and no car case can match.
		mainMenu.BindMenuToItem(SubMenu2(), CompanyCars);
		
        // A new menu starts hidden, so this toggle shows it on the first press.
        mainMenu.Visible = !mainMenu.Visible;
		
		return mainMenu;
	}
	
	/// <summary>
	/// Called once from StartUpMenu. Calling it again would add a second Cars menu to the pool and
	/// replace Sub2.
	/// </summary>
	private UIMenu SubMenu2()
	{
		Sub2 = new UIMenu("Cars", "~b~Car Spawner");
		_menuPool.Add(Sub2);

		UIMenuItem Adder = new UIMenuItem("Spawn Adder", "Spawns an Adder in front of the player");
		Sub2.AddItem(Adder);
		
		UIMenuItem Entity = new UIMenuItem("Spawn EntityXF", "Spawns an Entity XF in front of the player");
		Sub2.AddItem(Entity);
		
		UIMenuItem insurgentcamo = new UIMenuItem("Spawn Insurgent Without a Gun", "Spawns an Insurgent Without a Gun in front of the player");
		Sub2.AddItem(insurgentcamo);
		
		UIMenuItem insurgentwithgun = new UIMenuItem("Spawn Insurgent With a Gun","Spawns an Insurgent With a Gun infront of the player");
		Sub2.AddItem(insurgentwithgun);
		
		UIMenuItem sandking = new UIMenuItem("Spawn SandKing", "Spawns a SandKing in front of the player");
		Sub2.AddItem(sandking);
		
		UIMenuItem lectro = new UIMenuItem("Spawn Lectro", "Spawns a Lectro in front of the player");
		Sub2.AddItem(lectro);
		
		UIMenuItem ztype = new UIMenuItem("Spawn Z-Type", "Spawns a Z-Type in front of the player");
		Sub2.AddItem(ztype);
		
		UIMenuItem turismor = new UIMenuItem("Spawn Turismo R", "Spawns a Turismo R in front of the player");
		Sub2.AddItem(turismor);
		
		UIMenuItem infernus = new UIMenuItem("Spawn Infernus", "Spawns an Infernus in front of the player");
		Sub2.AddItem(infernus);
			
		UIMenuItem cheetah = new UIMenuItem("Spawn Cheetah", "Spawns a Cheetah in front of the player");
		Sub2.AddItem(cheetah);
		
		UIMenuItem akuma = new UIMenuItem("Spawn Akuma", "Spawns an Akuma in front of the player");
		Sub2.AddItem(akuma);
		
		UIMenuItem monster = new UIMenuItem("Spawn Monster Truck", "Spawns a Monster Truck in front of the player");
		Sub2.AddItem(monster);
		
		UIMenuItem kuruma = new UIMenuItem("Spawn Kuruma (Armoured)", "Spawns an Amoured Kuruma in front of the player");
		Sub2.AddItem(kuruma);
		
		UIMenuItem bus = new UIMenuItem("Spawn Bus", "Spawns a Bus in front of the player");
		Sub2.AddItem(bus);
		
		UIMenuItem hydra = new UIMenuItem("Spawn Hydra", "Spawns a Hydra Jet in front of the player");
		Sub2.AddItem(hydra);
		
		UIMenuItem maverick = new UIMenuItem("Spawn Maverick", "Spawns a Maverick in front of the player");
		Sub2.AddItem(maverick);
		
		UIMenuItem titan = new UIMenuItem("Spawn Titan", "Spawns a Titan in front of the player");
		Sub2.AddItem(titan);
		
		UIMenuItem buzzard = new UIMenuItem("Spawn Buzzard", "Spawns a Buzzard in front of the player");
		Sub2.AddItem(buzzard);
		
		UIMenuItem cargobob = new UIMenuItem("Spawn CargoBob", "Spawns a CargoBob in front of the player");
		Sub2.AddItem(cargobob);
		
		UIMenuItem cargoplane = new UIMenuItem("Spawn CargoPlane", "Spawns a CargoPlane in front of the player");
		Sub2.AddItem(cargoplane);
		
		UIMenuItem dodo = new UIMenuItem("Spawn Dodo", "Spawns a Dodo in front of the player -Bruno Mars was here");
		Sub2.AddItem(dodo);
		
		UIMenuItem savage = new UIMenuItem("Spawn Savage", "Spawns a Savage in front of the player");
		Sub2.AddItem(savage);
		
		UIMenuItem valkyrie = new UIMenuItem("Spawn Valkyrie", "Spawns a Valkyrie in front of the player");
		Sub2.AddItem(valkyrie);
		
		UIMenuItem annihilator = new UIMenuItem("Spawn Annihilator", "Spawns an Annihilator in front of the player");
		Sub2.AddItem(annihilator);
		
		UIMenuItem rhino = new UIMenuItem("Spawn Rhino Tank", "Spawns a Rhino Tank in front of the player");
		Sub2.AddItem(rhino);
		
		UIMenuItem blimp = new UIMenuItem("Spawn Atomic Blimp", "Spawns an Atomic Blimp in front of the player");
		Sub2.AddItem(blimp);
		
		UIMenuItem airtug = new UIMenuItem("Spawn Airtug", "Spawns an Airtug in front of the player");
		Sub2.AddItem(airtug);
		
		UIMenuItem caddy = new UIMenuItem("Spawn Caddy", "Spawns a Caddy in front of the player");
		Sub2.AddItem(caddy);
		
		UIMenuItem mower = new UIMenuItem("Spawn Lawn Mower", "Spawns a Lawn Mower in front of the player");
		Sub2.AddItem(mower);
		
		UIMenuItem tractor = new UIMenuItem("Spawn Tractor", "Spawns a Tractor in front of the player");
		Sub2.AddItem(tractor);
		
		Sub2.OnItemSelect += OnItemSelect;
        Sub2.OnCheckboxChange += OnCheckboxChange;
        Sub2.OnListChange += OnListChange;
		Sub2.OnListChange += OnListChange;
		
		Sub2.RefreshIndex();

		return Sub2;
	}
}
