/*
 * xUnit tests that load MainPlugin into an empty temporary config folder through Load and then
 * check what the static registries gained: ContentAddition, LanguageAPI, DBZSurvivorCatalog and
 * SoundAPI. Load counts the survivor defs already registered and skips that many afterwards, so
 * each test sees only its own load's five survivors, in registration order. The Body and Model
 * helpers reach the CharacterBody and the model from a SurvivorDef. The tests cover the five form
 * bodies and how their stats scale with form number, values read from config files, the skill
 * families and entity states, the special states after OnEnter, the sound bank and the punch
 * hitboxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;
using DBZUtils;
using EntityStates;
using R2API;
using RoR2;
using RoR2.Skills;
using UnityEngine;
using Xunit;

namespace Cell.Tests
{
    // The registries are static, so these tests run one at a time (one class) and read what the latest load registered.
    public class MainPluginTests
    {
        /// <summary>
        /// Name tokens in the order the survivors register, so index i is form i + 1; they key both
        /// LanguageAPI.Texts and DBZSurvivorCatalog.dbzSurvivorDefs.
        /// </summary>
        private static readonly string[] Tokens = { "CELL_NAME", "CELL2_NAME", "CELL3_NAME", "CELL4_NAME", "CELL5_NAME" };

        // Loads the plugin as BepInEx does, with its config files in a fresh folder, and returns the survivors that load registered.
        private static List<SurvivorDef> Load(Dictionary<string, string> configFiles = null)
        {
            // A new empty folder for each load means config files written by an earlier test are
            // not read again; CreateConfig builds each path from this folder plus the body name
            // and ".cfg".
            Paths.ConfigPath = Directory.CreateTempSubdirectory().FullName;
            // With no dictionary, no files are written and every config entry keeps its default.
            foreach (var file in configFiles ?? new Dictionary<string, string>())
                File.WriteAllText(Path.Combine(Paths.ConfigPath, file.Key), file.Value);
            // The registry keeps survivors from earlier loads, so this count is skipped below.
            int registered = ContentAddition.SurvivorDefs.Count;
            // Adding the component runs the plugin's load, and its survivors are already in
            // ContentAddition when this call returns.
            new GameObject("BepInEx_Manager").AddComponent<MainPlugin>();
            return ContentAddition.SurvivorDefs.Skip(registered).ToList();
        }

        private static CharacterBody Body(SurvivorDef survivor) => survivor.bodyPrefab.GetComponent<CharacterBody>();

        /// <summary>
        /// SetupNewDBZSurvivor parents the model under the ModelLocator's modelBaseTransform, so
        /// the model is that transform's first child.
        /// </summary>
        private static Transform Model(SurvivorDef survivor) => Body(survivor).GetComponent<ModelLocator>().modelBaseTransform.GetChild(0);

        [Fact]
        public void LoadingRegistersCellAndHisFourForms()
        {
            List<SurvivorDef> survivors = Load();

            Assert.Equal(Tokens, survivors.Select(survivor => Body(survivor).baseNameToken));
            Assert.Equal(new[] { "Cell (Imperfect)", "Cell (Semi-Perfect)", "Cell (Perfect)", "Cell (Super Perfect)", "Cell (Max)" }, Tokens.Select(token => LanguageAPI.Texts[token]));
            // Sort positions go up by 0.1 for each form after 15, and only the first form is shown
            // (hidden false).
            Assert.Equal(new[] { 15f, 15.1f, 15.2f, 15.3f, 15.4f }, survivors.Select(survivor => survivor.desiredSortPosition));
            Assert.Equal(new[] { false, true, true, true, true }, survivors.Select(survivor => survivor.hidden));
            CharacterBody cell = Body(survivors[0]);
            Assert.Equal((110f, 12f, 20f), (cell.baseMaxHealth, cell.baseDamage, cell.baseArmor));
            // Form 1 is checked just above; each later form n has every base value times n, e.g.
            // form 3 has 330 health, 36 damage, 60 armor, 4.5 regen, 3 max ki and 0.06 passive ki
            // regen.
            for (int form = 2; form <= 5; form++)
            {
                CharacterBody body = Body(survivors[form - 1]);
                KiBehaviour ki = body.GetComponent<KiBehaviour>();
                Assert.Equal(new[] { 110f, 12f, 20f, 1.5f, 1f, 0.02f }.Select(value => value * form), new[] { body.baseMaxHealth, body.baseDamage, body.baseArmor, body.baseRegen, ki.maxKiValue, ki.passiveRegenValue });
                // The spawn state and death state are asserted only for forms 2 to 5.
                Assert.Equal(typeof(BasePowerupSpawnState), body.GetComponent<EntityStateMachine>().initialStateType.stateType);
                Assert.Equal(typeof(EntityStates.Commando.DeathState), body.GetComponent<CharacterDeathBehavior>().deathState.stateType);
            }
            Assert.All(survivors, survivor => Assert.Equal(typeof(DBZCharacterMain), Body(survivor).GetComponent<EntityStateMachine>().mainStateType.stateType));

            List<DBZSurvivorDef> defs = Tokens.Select(token => DBZSurvivorCatalog.dbzSurvivorDefs[token]).ToList();
            // The first three forms share Green; the fourth is Purple and the fifth Aqua.
            Assert.Equal(new[] { DBZSurvivorDef.VFXColor.Green, DBZSurvivorDef.VFXColor.Green, DBZSurvivorDef.VFXColor.Green, DBZSurvivorDef.VFXColor.Purple, DBZSurvivorDef.VFXColor.Aqua }, defs.Select(def => def.vfxColor));
            uint[] voiceLines = { Sounds.Play_DBZ_Cell_ATC, Sounds.Play_DBZ_Cell_ENCOUNTER, Sounds.Play_DBZ_Cell_BOSSKILL, Sounds.Play_DBZ_Cell_DMGHEAVY, Sounds.Play_DBZ_Cell_KILL, Sounds.Play_DBZ_Cell_DMG, Sounds.Play_DBZ_Cell_SKILL, Sounds.Play_DBZ_Cell_DEATH };
            // All five defs carry the same eight voice lines, in the same field order.
            Assert.All(defs, def => Assert.Equal(voiceLines, new[] { def.attackVO, def.bossEncounterVO, def.bossKillVO, def.heavyHitVO, def.killVO, def.lightHitVO, def.skillVO, def.deathVO }));
            // The first four defs list all five body names, each being the body name plus "Body".
            Assert.All(defs.Take(4), def => Assert.Equal(new[] { "Cell (Imperfect)Body", "Cell (Semi-Perfect)Body", "Cell (Perfect)Body", "Cell (Super Perfect)Body", "Cell (Max)Body" }, def.powerupBodyList));
            // Only the fifth form, Max, has hasPowerup false and (below) a null powerup list.
            Assert.Equal(new[] { true, true, true, true, false }, survivors.Select(survivor => Body(survivor).GetComponent<KiBehaviour>().hasPowerup));
            Assert.Null(defs[4].powerupBodyList);
            // Only Max's model scale is asserted here, at 1.4 on each axis.
            Assert.Equal(Vector3.one * 1.4f, Model(survivors[4]).localScale);
        }

        [Fact]
        public void ValuesSavedInAFormsConfigFileAreWhatTheLoadUses()
        {
            // File names are each body name plus ".cfg", which is where the load looks; the fourth
            // form has no file and keeps its defaults.
            List<SurvivorDef> survivors = Load(new Dictionary<string, string>
            {
                ["Cell (Imperfect)Body.cfg"] = "[Powerup: Boss Kill]\nCoefficient = 0.5\n",
                ["Cell (Semi-Perfect)Body.cfg"] = "[Powerup: Stat Multiplier]\nMultiplier = 3\n\n[Hidden Survivor]\nHidden = false\n",
                ["Cell (Max)Body.cfg"] = "[Powerup: Stat Multiplier]\nMultiplier = abc\n"
            });

            // The Imperfect file sets the boss kill coefficient to 0.5 in that form's powerup
            // memory.
            Assert.Equal(0.5f, DBZSurvivorCatalog.dbzSurvivorDefs["CELL_NAME"].memory.bossKillCoefficient);
            // Semi-Perfect's multiplier of 3 gives 110 × 3 = 330 health, and its file makes it
            // visible.
            Assert.Equal((330f, false), (Body(survivors[1]).baseMaxHealth, survivors[1].hidden));
            // "abc" does not parse as a number, yet health is 550 = 110 × 5, the same as Max with
            // no file.
            Assert.Equal(550f, Body(survivors[4]).baseMaxHealth);
        }

        [Fact]
        public void EachBodyHasCellsSkillsAndTheirStatesAreRegistered()
        {
            foreach (CharacterBody body in Load().Select(Body))
            {
                SkillLocator skills = body.GetComponent<SkillLocator>();
                // Each body's primary family has exactly one variant.
                SkillDef primary = Assert.Single(skills.primary.skillFamily.variants).skillDef;
                Assert.Equal(("CELL_M1", typeof(DBZMeleeSkillState)), (primary.skillName, primary.activationState.stateType));
                DBZSkillDef secondary = (DBZSkillDef)Assert.Single(skills.secondary.skillFamily.variants).skillDef;
                // The secondary skill activates the base sequenced ki blast type and costs 0.2 ki.
                Assert.Equal(("CELL_M2", typeof(BaseSequencedKiBlastState), 0.2f), (secondary.skillName, secondary.activationState.stateType, secondary.kiCost));
                List<DBZSkillDef> utility = body.GetComponent<SkillSwitchBehaviour>().utilitySkillDefList.Cast<DBZSkillDef>().ToList();
                // The switch list holds the ki charge first, then the energy barrier; only the ki
                // charge has isKiCharge set.
                Assert.Equal(new[] { ("DBZ_KICHARGE_NAME", typeof(BaseKiState), true), ("CELL_UTILITY", typeof(BaseEnergyBarrierState), false) }, utility.Select(skill => (skill.skillName, skill.activationState.stateType, skill.isKiCharge)));
                // The utility family's first variant is the same object as the list's first entry,
                // not a copy.
                Assert.Same(utility[0], skills.utility.skillFamily.variants[0].skillDef);
                Assert.Equal(new[] { ("CELL_SPEC", typeof(Special)), ("CELL_SPEC_ALT", typeof(SpecialKamehameha)) }, skills.special.skillFamily.variants.Select(variant => (variant.skillDef.skillName, variant.skillDef.activationState.stateType)));
                // Every skill family of every body is registered with ContentAddition.
                Assert.All(new[] { skills.primary, skills.secondary, skills.utility, skills.special }, skill => Assert.Contains(skill.skillFamily, ContentAddition.SkillFamilies));
                // All five skill defs are registered: both specials, both utility entries, the
                // primary and the secondary.
                Assert.All(skills.special.skillFamily.variants.Select(variant => variant.skillDef).Concat(utility).Append(primary).Append(secondary), skill => Assert.Contains(skill, ContentAddition.SkillDefs));
            }
            // The superset comes first in Assert.Subset, so this passes when all three of Cell's
            // state types are among the registered entity states.
            Assert.Subset(ContentAddition.EntityStates.ToHashSet(), new HashSet<Type> { typeof(Secondary), typeof(Special), typeof(SpecialKamehameha) });
            Assert.Equal(new[] { "Perfected Combo", "Ki Blast", "Energy Barrier", "Supernova", "Kamehameha" }, new[] { "CELL_M1", "CELL_M2", "CELL_UTILITY", "CELL_SPEC", "CELL_SPEC_ALT" }.Select(token => LanguageAPI.Texts[token]));
        }

        [Fact]
        public void EnteringTheSpecialStatesSetsTheirProjectileAndKiCost()
        {
            SkillFamily special = Body(Load()[0]).GetComponent<SkillLocator>().special.skillFamily;
            // Each variant's state is built through its parameterless constructor, and OnEnter is
            // called directly, with no state machine.
            List<EntityState> states = special.variants.Select(variant => (EntityState)Activator.CreateInstance(variant.skillDef.activationState.stateType)).ToList();
            states.ForEach(state => state.OnEnter());

            BaseEventProjectileState supernova = Assert.IsAssignableFrom<BaseEventProjectileState>(states[0]);
            // The Supernova variant takes its projectile from the shared Prefabs, plays
            // "Supernova" and uses "Utility" as its playback rate parameter.
            Assert.Equal((DBZUtils.Prefabs.supernovaProjectile, "Supernova", "Utility"), (supernova.projectilePrefab, supernova.animationStateName, supernova.playbackRateParam));
            // The Kamehameha variant sets a base ki cost of 0.55 when entered.
            Assert.Equal(0.55f, Assert.IsAssignableFrom<BaseKamehamehaState>(states[1]).baseKiCost);
        }

        [Fact]
        public void TheSoundBankIsLoadedAndEachModelGetsItsPunchHitbox()
        {
            // Banks from earlier loads are counted so that only this load's banks are compared.
            int soundBanks = SoundAPI.SoundBanks.Count;
            List<SurvivorDef> survivors = Load();

            MemoryStream soundBank = new MemoryStream();
            // The embedded resource is copied into memory so its bytes can be compared with the
            // one bank this load added.
            typeof(MainPlugin).Assembly.GetManifestResourceStream("Cell.Cell.bnk").CopyTo(soundBank);
            Assert.Equal(soundBank.ToArray(), Assert.Single(SoundAPI.SoundBanks.Skip(soundBanks)));
            // The five models are named CL1 to CL5, in form order.
            Assert.Equal(new[] { "CL1", "CL2", "CL3", "CL4", "CL5" }, survivors.Select(survivor => Model(survivor).name));
            foreach (Transform punch in survivors.Select(survivor => Model(survivor).GetChild(0)))
                Assert.Equal(("Punch", new Vector3(0, 1.3f, 1), new Vector3(4.5f, 4.5f, 4.8f)), (punch.name, punch.localPosition, punch.localScale));
        }
    }
}
