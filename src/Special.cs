/*
 * Defines a skill state that fires the shared supernova projectile with the Supernova animation
 * and the Utility playback-rate parameter.
 */
using DBZUtils;
using EntityStates;
using R2API;
using RoR2;
using RoR2.Projectile;
using UnityEngine;

namespace Cell
{
    class Special : BaseEventProjectileState
    {
        public override void OnEnter()
        {
            projectilePrefab = DBZUtils.Prefabs.supernovaProjectile;
            animationStateName = "Supernova";
            playbackRateParam = "Utility";
            soundID = 0;
            // The fields are assigned before base.OnEnter runs, so they are already set when the
            // base state's entry logic starts.
            base.OnEnter();
        }
    }
}
