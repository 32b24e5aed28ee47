/*
 * Defines a Kamehameha skill state that sets its ki cost to 0.55 before running the shared base
 * entry logic.
 */
using EntityStates;
using R2API;
using RoR2;
using RoR2.Projectile;
using UnityEngine;
using DBZUtils;

namespace Cell
{
    class SpecialKamehameha : BaseKamehamehaState
    {
        public override void OnEnter()
        {
            base.baseKiCost = .55f;
            base.OnEnter();
        }
    }
}
