/*
 * Holds a count limit, a list of peds, loaded ini settings and a key.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;

public partial class MoreBodyGuards
{
    int max_companions;
    List<Ped> bodyguard;
    ScriptSettings IniSettings;
    Keys spawn_kuruma;
}
