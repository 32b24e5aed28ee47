// Plays BepInEx's part: puts the plugin on a GameObject, so that Unity runs its Awake,
// then lists the survivors it registered, as character select would.
using System;
using System.Linq;
using Cell;
using DBZUtils;
using R2API;
using RoR2;
using UnityEngine;

// AddComponent runs MainPlugin's Awake before returning, so whatever Awake registers is already in
// the registries when the loop below reads them.
new GameObject("BepInEx_Manager").AddComponent<MainPlugin>();

foreach (SurvivorDef survivor in ContentAddition.SurvivorDefs)
{
    CharacterBody body = survivor.bodyPrefab.GetComponent<CharacterBody>();
    SkillLocator skills = body.GetComponent<SkillLocator>();
    // Each lookup is keyed by the body's name token, so a survivor whose token was never added to
    // LanguageAPI.Texts makes the indexer throw KeyNotFoundException and stops the listing.
    Console.WriteLine($"{LanguageAPI.Texts[body.baseNameToken]}{(survivor.hidden ? " (hidden)" : "")}: sort {survivor.desiredSortPosition}, " +
        $"health {body.baseMaxHealth}, damage {body.baseDamage}, armor {body.baseArmor}, max ki {body.GetComponent<KiBehaviour>().maxKiValue}, " +
        $"VFX {DBZSurvivorCatalog.dbzSurvivorDefs[body.baseNameToken].vfxColor}");
    // The utility slot is listed from the SkillSwitchBehaviour's list rather than from
    // skills.utility. The other three slots list every variant of their skill family, joined with
    // " / ".
    Console.WriteLine("  skills: " + string.Join(" | ", SkillNames(skills.primary), SkillNames(skills.secondary),
        string.Join(" / ", body.GetComponent<SkillSwitchBehaviour>().utilitySkillDefList.Select(skill => skill.skillName)), SkillNames(skills.special)));
}
Console.WriteLine($"Config files: {System.IO.Path.GetFullPath(BepInEx.Paths.ConfigPath)}");

// A family with no variants gives an empty string.
static string SkillNames(GenericSkill skill) => string.Join(" / ", skill.skillFamily.variants.Select(variant => variant.skillDef.skillName));
