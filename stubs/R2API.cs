// Stand-in for R2API, the Risk of Rain 2 modding API: small working registries that keep what a mod registers,
// where the game (here, the example and the tests) can read it.
using System;
using System.Collections.Generic;
using System.Reflection;
using EntityStates;
using RoR2;
using RoR2.Skills;

namespace R2API
{
    public static class LanguageAPI
    {
        public static readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

        public static void Add(string key, string value)
        {
            Texts[key] = value;
        }
    }

    public static class SoundAPI
    {
        public static readonly List<byte[]> SoundBanks = new List<byte[]>();
    }

    public static class ContentAddition
    {
        public static readonly List<Type> EntityStates = new List<Type>();
        public static readonly List<SkillDef> SkillDefs = new List<SkillDef>();
        public static readonly List<SkillFamily> SkillFamilies = new List<SkillFamily>();
        public static readonly List<SurvivorDef> SurvivorDefs = new List<SurvivorDef>();

        public static void AddEntityState<T>(out bool wasAdded) where T : EntityState
        {
            wasAdded = !EntityStates.Contains(typeof(T));
            if (wasAdded)
                EntityStates.Add(typeof(T));
        }

        public static void AddSkillDef(SkillDef skillDef)
        {
            SkillDefs.Add(skillDef);
        }

        public static void AddSkillFamily(SkillFamily skillFamily)
        {
            SkillFamilies.Add(skillFamily);
        }

        public static void AddSurvivorDef(SurvivorDef survivorDef)
        {
            SurvivorDefs.Add(survivorDef);
        }
    }

    public static class RecalculateStatsAPI
    {
        public delegate void StatHookEventHandler(CharacterBody sender, StatHookEventArgs args);

        /// <summary>
        /// This event is never raised in this stub, so handlers added to it never run. R2API raises
        /// it during each CharacterBody stat recalculation.
        /// </summary>
        public static event StatHookEventHandler GetStatCoefficients;

        /// <summary>
        /// The arguments carry no stat fields here, unlike R2API's, which hold the additive and
        /// multiplicative bonuses that handlers change.
        /// </summary>
        public class StatHookEventArgs : EventArgs
        {
        }
    }
}

namespace R2API.Utils
{
    public enum CompatibilityLevel
    {
        EveryoneMustHaveMod
    }

    public enum VersionStrictness
    {
        EveryoneNeedSameModVersion
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
    public class NetworkCompatibility : Attribute
    {
        public NetworkCompatibility(CompatibilityLevel compatibility, VersionStrictness versionStrictness)
        {
        }
    }

    public static class Reflection
    {
        public static void SetFieldValue<T>(object instance, string fieldName, T value)
        {
            instance.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(instance, value);
        }
    }
}
