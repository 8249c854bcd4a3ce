/*
 * Holds a list of peds, a menu pool, two menus and one ped.
 */
using System.Collections.Generic;
using GTA;
using NativeUI;

internal partial class MenuController
{
	List<Ped> bodyguard;
	MenuPool _menuPool;
	UIMenu mainMenu;
	UIMenu Sub2;
	Ped companion;
}
