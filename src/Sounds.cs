/*
 * Gives fixed numeric sound event IDs for Cell's damage, encounter, death, skill, kill and attack
 * cues, as named static readonly values that other code can reference.
 */
using DBZUtils;
using R2API;
using RoR2;
using UnityEngine.Networking;

namespace Cell
{
    class Sounds
    {
        /// <summary>
        /// These are uint because some IDs, such as 4263124762, exceed int.MaxValue.
        /// </summary>
        public static readonly uint Play_DBZ_Cell_DMG = 286093576;
        public static readonly uint Play_DBZ_Cell_ENCOUNTER = 549643019;
        public static readonly uint Play_DBZ_Cell_DEATH = 697432186;
        public static readonly uint Play_DBZ_Cell_SKILL = 841837019;
        public static readonly uint Play_DBZ_Cell_BOSSKILL = 1402394099;
        public static readonly uint Play_DBZ_Cell_KILL = 1750825492;
        public static readonly uint Play_DBZ_Cell_DMGHEAVY = 2613012429;
        public static readonly uint Play_DBZ_Cell_ATC = 4263124762;
    }
}
