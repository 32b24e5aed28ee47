/*
 * Holds a static prefab-creation entry point whose body does nothing.
 */
using DBZUtils;
using EntityStates;
using R2API;
using RoR2;
using RoR2.Projectile;
using UnityEngine;

namespace Cell
{
    class Prefabs
    {
        /// <summary>
        /// Calling this has no effect; Special takes its projectile from DBZUtils.Prefabs instead.
        /// </summary>
        internal static void CreatePrefabs()
        {
        }
    }
}
