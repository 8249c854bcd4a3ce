// Stand-in for the script host's native calls (GTA.Native): the natives that MenuController.cs names,
// at their real values, acting on the stand-in's peds.
using System.Linq;

namespace GTA.Native
{
    public enum Hash : ulong
    {
        SET_PED_KEEP_TASK = 0x971D38760FBC02EF,
        SET_PED_INFINITE_AMMO = 0x3EDCB0505123623B,
        SET_PED_MAX_HEALTH = 0xF5F6378C4F3419D3,
        SET_PED_RAGDOLL_ON_COLLISION = 0xF0A4F1BBF4FA7497,
        SET_PED_SUFFERS_CRITICAL_HITS = 0xEBD76F2359F190AC,
        SET_PED_CAN_PEEK_IN_COVER = 0xC514825C507E3736,
        SET_PED_CAN_RAGDOLL = 0xB128377056A54E2A,
        SET_PED_CAN_RAGDOLL_FROM_PLAYER_IMPACT = 0xDF993EE5E90ABA25,
        SET_PED_GET_OUT_UPSIDE_DOWN_VEHICLE = 0xBC0ED94165A48BC2,
        SET_PED_PATH_AVOID_FIRE = 0x4455517B28441E60,
        SET_PED_CAN_SWITCH_WEAPON = 0xED7F7EFE9FABF340,
        SET_PED_ARMOUR = 0xCEA04D83135264CC,
        SET_PED_CAN_EVASIVE_DIVE = 0x6B7A646C242A7059,
        SET_PED_ACCURACY = 0x7AEFB85C1D49DEB6,
        GET_PED_GROUP_INDEX = 0xF162E133B4E7A675,
        SET_PED_AS_GROUP_MEMBER = 0x9F3480FE65DB31B5,
    }

    public static class Function
    {
        public static void Call(Hash hash, params object[] arguments)
        {
            Call<object>(hash, arguments);
        }

        /// <summary>The first argument is the ped, as a Ped or as its Handle.</summary>
        public static T Call<T>(Hash hash, params object[] arguments)
        {
            Ped ped = arguments[0] as Ped ?? World.Peds.First(p => p.Handle == (int)arguments[0]);
            if (hash == Hash.GET_PED_GROUP_INDEX)
                return (T)(object)ped.Group;
            if (hash == Hash.SET_PED_AS_GROUP_MEMBER)
                ped.Group = (int)arguments[1];
            else
                ped.Natives.Add(hash + "(" + string.Join(", ", arguments.Skip(1)) + ")");
            return default(T);
        }
    }
}
