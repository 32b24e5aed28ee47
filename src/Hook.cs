/*
 * Hooks subscribes a handler to R2API's stat-recalculation event.
 */
using R2API;
using RoR2;

namespace Cell
{
    class Hook
    {
        internal static void Hooks()
        {
            // Combat Functions
            RecalculateStatsAPI.GetStatCoefficients += RecalculateStatsAPI_GetStatCoefficients;
        }

        /// <summary>
        /// Runs on each stat recalculation of a body; its empty body changes no stat coefficients.
        /// </summary>
        internal static void RecalculateStatsAPI_GetStatCoefficients(CharacterBody sender, RecalculateStatsAPI.StatHookEventArgs args)
        {
        }
    }
}
