/*
 * Builds and registers one playable character in five forms when the plugin loads: a base body and
 * four stronger bodies that share its skills, voice lines and powerup settings. Awake drives the
 * build in a fixed order. CreateSurvivor and CreatePowerupSurvivor each get a body prefab and
 * SurvivorDef from the DBZUtils setup helper, set stats, read that body's config into a
 * DBZSurvivorDef, and register the def under the body's name token. Both then call SkillSetup,
 * which gives the prefab its skill slots, and AddHitBoxes. The powerup forms differ from the base
 * only by a config-bound stat multiplier and a per-form switch, and every def except the last
 * form's points at the static powerupBodyList.
 */
using BepInEx;
using UnityEngine;
using System;
using DBZUtils;
using R2API;
using R2API.Utils;
using RoR2;
using System.Collections.Generic;
using EntityStates;
using RoR2.Skills;
using BepInEx.Configuration;
using System.Linq;
using System.Security.Permissions;
using UnityEngine.AddressableAssets;

[assembly: SecurityPermission(SecurityAction.RequestMinimum, SkipVerification = true)]

namespace Cell
{
    /// <summary>
    /// Both dependencies are hard, so BepInEx refuses to load this plugin when R2API or DBZUtils is
    /// absent. The network attribute makes every player in a session need this mod at the same
    /// version.
    /// </summary>
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
    [BepInDependency("com.Garterio.DBZUtils", BepInDependency.DependencyFlags.HardDependency)]
    [R2API.Utils.NetworkCompatibility(R2API.Utils.CompatibilityLevel.EveryoneMustHaveMod, R2API.Utils.VersionStrictness.EveryoneNeedSameModVersion)]
    [BepInPlugin(MODUID, MODNAME, VERSION)]
    public class MainPlugin : BaseUnityPlugin
    {
        /// <summary>
        /// These three constants feed the BepInPlugin attribute above, so changing MODUID changes
        /// the identity BepInEx and dependent plugins know this plugin by.
        /// </summary>
        public const string MODUID = "com.GarterioCell";
        public const string MODNAME = "Cell";
        public const string VERSION = "1.0.0";
        /// <summary>
        /// Each display name is reused three ways: as the LanguageAPI name text, as the prefix of
        /// the body object name ("Body" is appended), and as a case label in
        /// CreatePowerupSurvivor's switch. The KEY constants prefix every language token of that
        /// form, so "CELL2" yields "CELL2_NAME", "CELL2_DESCRIPTION" and so on.
        /// </summary>
        public const string SURVIVORNAME = "Cell (Imperfect)";
        public const string SURVIVORNAMEKEY = "CELL";
        public const string SURVIVORNAME2 = "Cell (Semi-Perfect)";
        public const string SURVIVORNAMEKEY2 = "CELL2";
        public const string SURVIVORNAME3 = "Cell (Perfect)";
        public const string SURVIVORNAMEKEY3 = "CELL3";
        public const string SURVIVORNAME4 = "Cell (Super Perfect)";
        public const string SURVIVORNAMEKEY4 = "CELL4";
        public const string SURVIVORNAME5 = "Cell (Max)";
        public const string SURVIVORNAMEKEY5 = "CELL5";
        private static List<string> powerupBodyList = new List<string>
        {
            SURVIVORNAME + "Body", SURVIVORNAME2 + "Body", SURVIVORNAME3 + "Body", SURVIVORNAME4 + "Body", SURVIVORNAME5 + "Body"
        };
        /// <summary>
        /// The order matters: the asset and prefab set-up runs before any survivor is built because
        /// the creation methods load models, sprites and the pod prefab from those sources. The
        /// four powerup forms get default stat multipliers 2, 3, 4 and 5, and the skill-state and
        /// language registration and hooks run last.
        /// </summary>
        private void Awake()
        {
            Assets.PopulateAssets();
            Prefabs.CreatePrefabs();
            CreateSurvivor();
            CreatePowerupSurvivor("CL2", SURVIVORNAME2, SURVIVORNAMEKEY2, 2);
            CreatePowerupSurvivor("CL3", SURVIVORNAME3, SURVIVORNAMEKEY3, 3);
            CreatePowerupSurvivor("CL4", SURVIVORNAME4, SURVIVORNAMEKEY4, 4);
            CreatePowerupSurvivor("CL5", SURVIVORNAME5, SURVIVORNAMEKEY5, 5);
            RegisterStates();
            Hook.Hooks();
        }
        /// <summary>
        /// Builds the base form. It uses unscaled stats, has no initial spawn state, and keeps the
        /// default death state, and it is the only form that is added to the character-select scene
        /// props.
        /// </summary>
        internal static void CreateSurvivor()
        {
            GameObject model = Assets.MainAssetBundle.LoadAsset<GameObject>("CL1");
            SurvivorDef survivorDef = null;

            // The helper returns the new body's CharacterBody and hands back its SurvivorDef
            // through the out parameter. Both are then edited in place for the rest of this
            // method.
            CharacterBody bodyPrefabBodyComponent = DBZSurvivors.SetupNewDBZSurvivor(model, SURVIVORNAME, out survivorDef);
            // This name must equal the matching entry of powerupBodyList, because both are built
            // as display name plus "Body".
            bodyPrefabBodyComponent.name = SURVIVORNAME + "Body";
            bodyPrefabBodyComponent.baseNameToken = SURVIVORNAMEKEY + "_NAME";
            bodyPrefabBodyComponent.subtitleNameToken = SURVIVORNAMEKEY + "_SUBTITLE";

            //gameobject info
            bodyPrefabBodyComponent.bodyFlags = CharacterBody.BodyFlags.ImmuneToExecutes;

            //movement
            bodyPrefabBodyComponent.rootMotionInMainState = false;
            bodyPrefabBodyComponent.mainRootSpeed = 0;
            // The game adds each level value once per level above 1. For example, max health at
            // level 3 is 110 + 33 × 2 = 176, and damage is 12 + 2.4 × 2 = 16.8.
            bodyPrefabBodyComponent.baseMaxHealth = 110f;
            bodyPrefabBodyComponent.levelMaxHealth = 33f;
            bodyPrefabBodyComponent.baseRegen = 1.5f;
            bodyPrefabBodyComponent.levelRegen = 0.2f;
            bodyPrefabBodyComponent.baseMaxShield = 0f;
            bodyPrefabBodyComponent.levelMaxShield = 0f;
            bodyPrefabBodyComponent.baseMoveSpeed = 7f;
            bodyPrefabBodyComponent.levelMoveSpeed = 0f;
            bodyPrefabBodyComponent.baseAcceleration = 110;
            bodyPrefabBodyComponent.baseJumpPower = 15f;
            bodyPrefabBodyComponent.levelJumpPower = 0f;
            bodyPrefabBodyComponent.baseDamage = 12f;
            bodyPrefabBodyComponent.levelDamage = 2.4f;
            bodyPrefabBodyComponent.baseAttackSpeed = 1f;
            bodyPrefabBodyComponent.levelAttackSpeed = 0f;
            bodyPrefabBodyComponent.baseCrit = 1f;
            bodyPrefabBodyComponent.levelCrit = 0f;
            bodyPrefabBodyComponent.baseArmor = 20f;
            bodyPrefabBodyComponent.levelArmor = 0f;
            bodyPrefabBodyComponent.baseJumpCount = 1;
            bodyPrefabBodyComponent.sprintingSpeedMultiplier = 1.45f;
            bodyPrefabBodyComponent.wasLucky = false;
            bodyPrefabBodyComponent.hideCrosshair = false;
            bodyPrefabBodyComponent.hullClassification = HullClassification.Human;
            // The asset bundle holds the portrait as a Sprite, but portraitIcon takes a texture,
            // so the sprite's underlying texture is assigned.
            bodyPrefabBodyComponent.portraitIcon = Assets.MainAssetBundle.LoadAsset<Sprite>("portrait").texture;
            bodyPrefabBodyComponent.isChampion = false;
            bodyPrefabBodyComponent.currentVehicle = null;
            bodyPrefabBodyComponent.skinIndex = 0u;
            bodyPrefabBodyComponent.preferredPodPrefab = DBZUtils.Prefabs.DBZPodPrefab;
            // Color channels are given in 0–255 and divided by 255 into Unity's 0–1 range: 163/255
            // ≈ 0.64, 184/255 ≈ 0.72 and 25/255 ≈ 0.10. The SurvivorDef's primary color later
            // copies this value.
            bodyPrefabBodyComponent.bodyColor = new Color(163f / 255f, 184f / 255f, 25f / 255f);

            //add config
            ConfigFile configFile = Utils.CreateConfig(bodyPrefabBodyComponent);

            //add components
            KiBehaviour ki = bodyPrefabBodyComponent.GetComponent<KiBehaviour>();
            ki.hasPowerup = true;
            ki.passiveRegen = true;

            //add voicelines
            DBZSurvivorDef def = ScriptableObject.CreateInstance<DBZSurvivorDef>();
            def.attackVO = Sounds.Play_DBZ_Cell_ATC;
            def.bossEncounterVO = Sounds.Play_DBZ_Cell_ENCOUNTER;
            def.bossKillVO = Sounds.Play_DBZ_Cell_BOSSKILL;
            def.heavyHitVO = Sounds.Play_DBZ_Cell_DMGHEAVY;
            def.killVO = Sounds.Play_DBZ_Cell_KILL;
            def.lightHitVO = Sounds.Play_DBZ_Cell_DMG;
            def.skillVO = Sounds.Play_DBZ_Cell_SKILL;
            def.deathVO = Sounds.Play_DBZ_Cell_DEATH;
            def.vfxColor = DBZSurvivorDef.VFXColor.Green;

            //set up configFile reader
            def.config = configFile;

            def.powerupBodyList = powerupBodyList;

            // Each Bind either returns the value already saved in the config file or writes the
            // given default and returns it. Because .Value is read once here into float and int
            // fields, later edits to the config entries do not change these numbers.
            def.memory = new DBZSurvivorDef.PowerupMemory
            {
                //reading from config

                //kikill
                spentKiCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Ki Spent", "Coefficient"), 0.0025f, new ConfigDescription("")).Value,
                baseKillCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Base Kill", "Coefficient"), 1, new ConfigDescription("FinalValue = xKillCoeff * baseKillCoefficient * powerupCount")).Value, //1
                regularKillCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Regular Enemy Kill", "Coefficient"), 0.01f, new ConfigDescription("")).Value,
                eliteKillCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Elite Kill", "Coefficient"), 0.02f, new ConfigDescription("")).Value,
                bossKillCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Boss Kill", "Coefficient"), 0.035f, new ConfigDescription("")).Value,
                //kiItem
                baseItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Base Item", "Coefficient"), 1, new ConfigDescription("FinalValue = xItemCoeff * baseItemCoefficient * powerupCount")).Value, //1
                whiteItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: White Item", "Coefficient"), 0.001f, new ConfigDescription("")).Value,
                greenItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Green Item", "Coefficient"), 0.002f, new ConfigDescription("")).Value,
                bossItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Boss Item", "Coefficient"), 0.003f, new ConfigDescription("")).Value,
                redItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Red Item", "Coefficient"), 0.0035f, new ConfigDescription("")).Value,
                lunarItemMaxCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Lunar Item Max Coefficient", "Coefficient"), 0.004f, new ConfigDescription("Random chance between 0 and this value.")).Value,
                moddedTierItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Ki Spent", "Coefficient"), 0.0025f, new ConfigDescription("")).Value,
                //kidmgdealthealth
                baseDamageDealtCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Damage Dealt", "Coefficient"), 0.0000005f, new ConfigDescription("FinalValue = xDamageDealt * baseDamageCoefficient * powerupCount. Item procs count towards powerup gains.")).Value,
                baseDamageTakenCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Damage Taken", "Coefficient"), 0.000005f, new ConfigDescription("FinalValue = xDamageTaken * baseDamageCoefficient * powerupCount")).Value,
                requiredKillsForBonus = configFile.Bind<int>(new ConfigDefinition("Powerup: Required Kills For Bonus Gain", "Kills"), 100, new ConfigDescription("")).Value,
                bonusBasedOnRequiredKills = configFile.Bind<float>(new ConfigDefinition("Powerup: Bonus Based On Required Kills", "Bonus"), 0.0025f, new ConfigDescription("FinalValue = bonusBasedOnRequiredKills * powerupCount")).Value
            };

            // The def is registered under the body's name token, so that token must already be set
            // and must differ between forms, which the KEY prefixes ensure.
            DBZSurvivorCatalog.AddDBZSurvivorDef(bodyPrefabBodyComponent.baseNameToken, def);

            // Only the main state is replaced here. The initial spawn state stays whatever the
            // setup helper gave the prefab, unlike the powerup forms.
            EntityStateMachine mainStateMachine = bodyPrefabBodyComponent.GetComponent<EntityStateMachine>();
            mainStateMachine.mainStateType = new SerializableEntityStateType(typeof(DBZUtils.DBZCharacterMain));

            // Each hint line begins with two CR-LF pairs and ends with Environment.NewLine. This
            // puts blank lines between the hints in the character-select description.
            string description = "The greatest creation from Dr. Gero.  Made with the DNA and techniques of the Z Fighters and even Frieza.  He will soon be perfect." +
                "<style=cSub>\r\n\r\n< ! > Like all characters in Dragonball, he can fly, it will cost Ki however." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Keep an eye on your Ki as you need it for most moves.  Use your melee or Ki Charge to replenish it." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Cell uses techniques that other characters have, so his playstyle can vary and all round." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Use his Energy Barrier to block strong attacks and deal damage and knockback to nearby enemies." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Your Super Perfect Form allows for a strong stat boost once you fill up the transformation bar." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Fill up your transformation bar by beating enemies, using skills, and playing the game in general.";

            string outro = "..and so he left, searching for stronger fighters.";
            string outroFailure = "..and so he vanished, wishing that he was only a little more perfect.";
            LanguageAPI.Add("CELL_NAME", SURVIVORNAME);
            LanguageAPI.Add("CELL_DESCRIPTION", description);
            LanguageAPI.Add("CELL_SUBTITLE", "");
            LanguageAPI.Add("CELL_OUTRO", outro);
            LanguageAPI.Add("CELL_FAIL", outroFailure);
            // The survivor's select-screen color copies the body color set above, so both change
            // together.
            survivorDef.primaryColor = bodyPrefabBodyComponent.bodyColor;
            survivorDef.displayPrefab = Utils.RemoveDither(model, SURVIVORNAME + "Display");
            // The base form sorts at 15. The powerup forms use 15.1 to 15.4 so they sort
            // immediately after it, in form order.
            survivorDef.desiredSortPosition = 15;

            // Skills are attached to the body prefab's object, while the punch hitbox goes under
            // the model's transform.
            SkillSetup(bodyPrefabBodyComponent.gameObject);
            AddHitBoxes(model.transform);

            // Only the base form gets a character-select scene prop, placed at the origin. The
            // powerup forms are not added here.
            DBZSurvivors.survivorSceneProps.Add(model, new DBZSurvivors.TransformMemory { position = Vector3.zero });
        }
        /// <summary>
        /// Builds one stronger form. All scaled stats come from the multiplier bound in that body's
        /// config, with statMultValue as the default. Everything that differs per form is decided
        /// by matching survivorName against the display-name constants, so a name that matches none
        /// of them gets no portrait and no per-form sort position.
        /// </summary>
        internal static void CreatePowerupSurvivor(string modelName, string survivorName, string survivorNameKey, float statMultValue)
        {
            GameObject model = Assets.MainAssetBundle.LoadAsset<GameObject>(modelName);
            SurvivorDef survivorDef = null;

            CharacterBody bodyPrefabBodyComponent = DBZSurvivors.SetupNewDBZSurvivor(model, survivorName, out survivorDef);

            ConfigFile configFile = Utils.CreateConfig(bodyPrefabBodyComponent);

            // The multiplier is read once from the config. If the file has no saved value,
            // statMultValue is used, for example 4 for the Super Perfect form.
            float multiplier = configFile.Bind<float>(new ConfigDefinition("Powerup: Stat Multiplier", "Multiplier"), statMultValue, new ConfigDescription("")).Value;

            bodyPrefabBodyComponent.name = survivorName + "Body";
            bodyPrefabBodyComponent.baseNameToken = survivorNameKey + "_NAME";
            bodyPrefabBodyComponent.subtitleNameToken = survivorNameKey + "_SUBTITLE";

            //gameobject info
            bodyPrefabBodyComponent.bodyFlags = CharacterBody.BodyFlags.ImmuneToExecutes;

            //movement
            bodyPrefabBodyComponent.rootMotionInMainState = false;
            bodyPrefabBodyComponent.mainRootSpeed = 0;
            // Health, regen, damage, crit and armor scale with the multiplier. At multiplier 3 the
            // results are: base health 330, health per level 99, regen 4.5, regen per level 0.6,
            // damage 36, and damage per level 7.2.
            bodyPrefabBodyComponent.baseMaxHealth = 110f * multiplier;
            bodyPrefabBodyComponent.levelMaxHealth = 33f * multiplier;
            bodyPrefabBodyComponent.baseRegen = 1.5f * multiplier;
            bodyPrefabBodyComponent.levelRegen = 0.2f * multiplier;
            bodyPrefabBodyComponent.baseMaxShield = 0f;
            bodyPrefabBodyComponent.levelMaxShield = 0f;
            // Movement, jump, attack speed and sprint values are not scaled, so every form moves
            // the same as the base form.
            bodyPrefabBodyComponent.baseMoveSpeed = 7f;
            bodyPrefabBodyComponent.levelMoveSpeed = 0f;
            bodyPrefabBodyComponent.baseAcceleration = 110;
            bodyPrefabBodyComponent.baseJumpPower = 15f;
            bodyPrefabBodyComponent.levelJumpPower = 0f;
            bodyPrefabBodyComponent.baseDamage = 12f * multiplier;
            bodyPrefabBodyComponent.levelDamage = 2.4f * multiplier;
            bodyPrefabBodyComponent.baseAttackSpeed = 1f;
            bodyPrefabBodyComponent.levelAttackSpeed = 0f;
            // Base crit is 1 × multiplier, so the forms get 2 to 5 percent crit by default,
            // compared with 1 for the base.
            bodyPrefabBodyComponent.baseCrit = 1f * multiplier;
            bodyPrefabBodyComponent.levelCrit = 0f;
            bodyPrefabBodyComponent.baseArmor = 20f * multiplier;
            bodyPrefabBodyComponent.levelArmor = 0f;
            bodyPrefabBodyComponent.baseJumpCount = 1;
            bodyPrefabBodyComponent.sprintingSpeedMultiplier = 1.45f;
            bodyPrefabBodyComponent.wasLucky = false;
            bodyPrefabBodyComponent.hideCrosshair = false;
            bodyPrefabBodyComponent.hullClassification = HullClassification.Human;
            bodyPrefabBodyComponent.isChampion = false;
            bodyPrefabBodyComponent.currentVehicle = null;
            bodyPrefabBodyComponent.skinIndex = 0u;
            bodyPrefabBodyComponent.bodyColor = new Color(163f / 255f, 184f / 255f, 25f / 255f);
            // Only the powerup forms move the aim origin to 1 unit above the body's root. The base
            // form keeps the helper's position.
            bodyPrefabBodyComponent.aimOriginTransform.localPosition = new Vector3(0, 1, 0);

            KiBehaviour ki = bodyPrefabBodyComponent.GetComponent<KiBehaviour>();
            ki.hasPowerup = true;
            // Ki capacity and passive regen scale together. At multiplier 5, max ki is 5 and regen
            // is 0.1, so the ratio of regen to capacity stays 0.02 in every form.
            ki.maxKiValue = 1f * multiplier;
            ki.passiveRegenValue = 0.02f * multiplier;
            ki.passiveRegen = true;

            DBZSkillBehaviour skillBehaviour = bodyPrefabBodyComponent.GetComponent<DBZSkillBehaviour>();
            // Only the powerup forms override the secondary cost on DBZSkillBehaviour. The base
            // form keeps the component's default.
            skillBehaviour.baseSecondaryCost = 0.05f;

            //powerupspawnstate here
            EntityStateMachine mainStateMachine = bodyPrefabBodyComponent.GetComponent<EntityStateMachine>();
            // Powerup bodies start in BasePowerupSpawnState instead of the helper's initial state,
            // then fall into the same main state as the base form.
            mainStateMachine.initialStateType = new SerializableEntityStateType(typeof(BasePowerupSpawnState));
            mainStateMachine.mainStateType = new SerializableEntityStateType(typeof(DBZUtils.DBZCharacterMain));

            CharacterDeathBehavior deathBehavior = bodyPrefabBodyComponent.GetComponent<CharacterDeathBehavior>();
            // The death state is set to the game's Commando death state only for these forms. The
            // base form keeps whatever its CharacterDeathBehavior already holds.
            deathBehavior.deathState = new SerializableEntityStateType(typeof(EntityStates.Commando.DeathState));

            DBZSurvivorDef def = ScriptableObject.CreateInstance<DBZSurvivorDef>();

            def.config = configFile;
            //voicelines
            def.attackVO = Sounds.Play_DBZ_Cell_ATC;
            def.bossEncounterVO = Sounds.Play_DBZ_Cell_ENCOUNTER;
            def.bossKillVO = Sounds.Play_DBZ_Cell_BOSSKILL;
            def.heavyHitVO = Sounds.Play_DBZ_Cell_DMGHEAVY;
            def.killVO = Sounds.Play_DBZ_Cell_KILL;
            def.lightHitVO = Sounds.Play_DBZ_Cell_DMG;
            def.skillVO = Sounds.Play_DBZ_Cell_SKILL;
            def.deathVO = Sounds.Play_DBZ_Cell_DEATH;

            // Green is the default here. The switch below overwrites it for the Super Perfect form
            // (purple) and the Max form (aqua), so the switch must stay after this assignment.
            def.vfxColor = DBZSurvivorDef.VFXColor.Green;

            // Shares the same list instance as every other form. The Max form clears it again in
            // the switch.
            def.powerupBodyList = powerupBodyList;

            def.memory = new DBZSurvivorDef.PowerupMemory
            {
                //reading from config

                //kikill
                spentKiCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Ki Spent", "Coefficient"), 0.0025f, new ConfigDescription("")).Value,
                baseKillCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Base Kill", "Coefficient"), 1, new ConfigDescription("FinalValue = xKillCoeff * baseKillCoefficient * powerupCount")).Value, //1
                regularKillCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Regular Enemy Kill", "Coefficient"), 0.01f, new ConfigDescription("")).Value,
                eliteKillCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Elite Kill", "Coefficient"), 0.02f, new ConfigDescription("")).Value,
                bossKillCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Boss Kill", "Coefficient"), 0.035f, new ConfigDescription("")).Value,
                //kiItem
                baseItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Base Item", "Coefficient"), 1, new ConfigDescription("FinalValue = xItemCoeff * baseItemCoefficient * powerupCount")).Value, //1
                whiteItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: White Item", "Coefficient"), 0.001f, new ConfigDescription("")).Value,
                greenItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Green Item", "Coefficient"), 0.002f, new ConfigDescription("")).Value,
                bossItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Boss Item", "Coefficient"), 0.003f, new ConfigDescription("")).Value,
                redItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Red Item", "Coefficient"), 0.0035f, new ConfigDescription("")).Value,
                lunarItemMaxCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Lunar Item Max Coefficient", "Coefficient"), 0.004f, new ConfigDescription("Random chance between 0 and this value.")).Value,
                moddedTierItemCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Ki Spent", "Coefficient"), 0.0025f, new ConfigDescription("")).Value,
                //kidmgdealthealth
                baseDamageDealtCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Damage Dealt", "Coefficient"), 0.0000005f, new ConfigDescription("FinalValue = xDamageDealt * baseDamageCoefficient * powerupCount. Item procs count towards powerup gains.")).Value,
                baseDamageTakenCoefficient = configFile.Bind<float>(new ConfigDefinition("Powerup: Damage Taken", "Coefficient"), 0.000005f, new ConfigDescription("FinalValue = xDamageTaken * baseDamageCoefficient * powerupCount")).Value,
                requiredKillsForBonus = configFile.Bind<int>(new ConfigDefinition("Powerup: Required Kills For Bonus Gain", "Kills"), 100, new ConfigDescription("")).Value,
                bonusBasedOnRequiredKills = configFile.Bind<float>(new ConfigDefinition("Powerup: Bonus Based On Required Kills", "Bonus"), 0.0025f, new ConfigDescription("FinalValue = bonusBasedOnRequiredKills * powerupCount")).Value
            };

            // The case labels are the display-name constants, so the caller's survivorName must be
            // one of them exactly. For example, passing SURVIVORNAME3 picks the Perfect case,
            // which sets sort position 15.2 and the "portrait3" icon.
            switch (survivorName)
            {
                //sort position, powerup number
                //cell body 15
                case SURVIVORNAME2:
                    survivorDef.desiredSortPosition = 15.1f;
                    // Raises the first child of the model base transform to 1.5 units. GetChild(0)
                    // throws if that transform has no children.
                    bodyPrefabBodyComponent.GetComponent<ModelLocator>().modelBaseTransform.GetChild(0).localPosition = new Vector3(0, 1.5f, 0);
                    bodyPrefabBodyComponent.portraitIcon = Assets.MainAssetBundle.LoadAsset<Sprite>("portrait2").texture;
                    break;
                case SURVIVORNAME3:
                    survivorDef.desiredSortPosition = 15.2f;
                    bodyPrefabBodyComponent.portraitIcon = Assets.MainAssetBundle.LoadAsset<Sprite>("portrait3").texture;
                    break;
                case SURVIVORNAME4:
                    // The Super Perfect form reuses the Perfect portrait asset and changes only
                    // its effect color and sort position.
                    def.vfxColor = DBZSurvivorDef.VFXColor.Purple;
                    survivorDef.desiredSortPosition = 15.3f;
                    bodyPrefabBodyComponent.portraitIcon = Assets.MainAssetBundle.LoadAsset<Sprite>("portrait3").texture;
                    break;
                case SURVIVORNAME5:
                    model.transform.localScale = Vector3.one * 1.4f;
                    bodyPrefabBodyComponent.GetComponent<ModelLocator>().modelBaseTransform.GetChild(0).localPosition = new Vector3(0, 2, 0);
                    // The camera parameters come from the game's addressable assets.
                    // WaitForCompletion blocks until the load finishes, so the asset is assigned
                    // during this start-up call.
                    bodyPrefabBodyComponent.GetComponent<CameraTargetParams>().cameraParams = Addressables.LoadAssetAsync<CharacterCameraParams>(key: "RoR2/Base/Common/ccpStandardMelee.asset").WaitForCompletion();
                    // The Max form is the end of the chain. Its ki component has the powerup flag
                    // off, and its def gets no body list.
                    ki.hasPowerup = false;
                    def.powerupBodyList = null;
                    def.vfxColor = DBZSurvivorDef.VFXColor.Aqua;
                    survivorDef.desiredSortPosition = 15.4f;
                    bodyPrefabBodyComponent.portraitIcon = Assets.MainAssetBundle.LoadAsset<Sprite>("portrait5").texture;
                    break;
            }

            // Registration happens after the switch, so the def already holds the per-form effect
            // color and body list when it is added.
            DBZSurvivorCatalog.AddDBZSurvivorDef(bodyPrefabBodyComponent.baseNameToken, def);

            string description = "The greatest creation from Dr. Gero.  Made with the DNA and techniques of the Z Fighters and even Frieza.  He will soon be perfect." +
                "<style=cSub>\r\n\r\n< ! > Like all characters in Dragonball, he can fly, it will cost Ki however." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Keep an eye on your Ki as you need it for most moves.  Use your melee or Ki Charge to replenish it." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Cell uses techniques that other characters have, so his playstyle can vary and all round." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Use his Energy Barrier to block strong attacks and deal damage and knockback to nearby enemies." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Your Super Perfect Form allows for a strong stat boost once you fill up the transformation bar." + Environment.NewLine +
                "<style=cSub>\r\n\r\n< ! > Fill up your transformation bar by beating enemies, using skills, and playing the game in general.";

            string outro = "..and so he left, searching for stronger fighters.";
            string outroFailure = "..and so he vanished, wishing that he was only a little more perfect.";
            // The tokens are built from the key parameter. For the key "CELL4" they are
            // "CELL4_NAME", "CELL4_DESCRIPTION", "CELL4_SUBTITLE", "CELL4_OUTRO" and "CELL4_FAIL",
            // and all forms get the same description and outro text.
            LanguageAPI.Add(survivorNameKey + "_NAME", survivorName);
            LanguageAPI.Add(survivorNameKey + "_DESCRIPTION", description);
            LanguageAPI.Add(survivorNameKey + "_SUBTITLE", "");
            LanguageAPI.Add(survivorNameKey + "_OUTRO", outro);
            LanguageAPI.Add(survivorNameKey + "_FAIL", outroFailure);
            survivorDef.primaryColor = bodyPrefabBodyComponent.bodyColor;
            survivorDef.displayPrefab = Utils.RemoveDither(model, survivorName + "Display");
            // The powerup forms are hidden in character select by default. A false value saved in
            // that body's config shows them. The base form never sets this flag.
            survivorDef.hidden = configFile.Bind<bool>(new ConfigDefinition("Hidden Survivor", "Hidden"), true, new ConfigDescription("Hide in Character Select")).Value;
            SkillSetup(bodyPrefabBodyComponent.gameObject);
            AddHitBoxes(model.transform);
        }
        /// <summary>
        /// Adds one hitbox named "Punch" under the given model transform. Its size is 4.5 × 4.5 ×
        /// 4.8, and it is placed 1.3 units up and 1 unit forward of the parent. Every form calls
        /// this on its own model.
        /// </summary>
        private static void AddHitBoxes(Transform parent)
        {
            GameObject punchHitbox = Utils.CreateHitbox("Punch", parent, new Vector3(4.5f, 4.5f, 4.8f));
            punchHitbox.transform.localPosition = new Vector3(0, 1.3f, 1);
        }
        private void RegisterStates()
        {
            // These keys must match the skill name and description tokens assigned in AddPrimary,
            // AddSecondary, AddUtilityAlt and AddSpecial. The primary description and the Ki
            // Charge tokens are not added here.
            LanguageAPI.Add("CELL_M1", "Perfected Combo");
            LanguageAPI.Add("CELL_M2", "Ki Blast");
            LanguageAPI.Add("CELL_M2_DESCRIPTION", "Quickly fire 5 homing energy balls for <style=cIsDamage>120%</style> damage each.");

            LanguageAPI.Add("CELL_UTILITY", "Energy Barrier");
            LanguageAPI.Add("CELL_UTILITY_DESCRIPTION", "Create a massive field of android energy around yourself, <style=cIsUtility>blocking</style> projectiles and <style=cIsDamage>pushes</style> back enemies.");

            LanguageAPI.Add("CELL_SPEC", "Supernova");
            LanguageAPI.Add("CELL_SPEC_DESCRIPTION", "Launch a massive ball of energy that explodes on contact with an enemy for <style=cIsDamage>1400%</style> damage.");

            LanguageAPI.Add("CELL_SPEC_ALT", "Kamehameha");
            LanguageAPI.Add("CELL_SPEC_ALT_DESCRIPTION", "Charge a powerful Kamehameha for <style=cIsDamage>120% damage</style>.");

            // These calls register the three entity-state types with R2API content. The out
            // discards drop the success flag each call returns.
            R2API.ContentAddition.AddEntityState<Secondary>(out _);
            R2API.ContentAddition.AddEntityState<Special>(out _);
            R2API.ContentAddition.AddEntityState<SpecialKamehameha>(out _);
        }
        //skills
        private static void SkillSetup(GameObject characterPrefab)
        {
            // Every body prefab gets five GenericSkill components: primary, secondary, two
            // utilities and special. The two utility defs are handed back through the out
            // parameters so the switch behaviour can list them, with Ki Charge first and Energy
            // Barrier second.
            SkillDef switchSkillDef1 = null;
            SkillDef switchSkillDef2 = null;
            SkillLocator skillLocator = characterPrefab.GetComponent<SkillLocator>();
            AddPrimary(skillLocator);
            AddSecondary(skillLocator);
            AddUtility(skillLocator, out switchSkillDef1);
            AddUtilityAlt(skillLocator, out switchSkillDef2);
            AddSpecial(skillLocator);

            // Only the utility slot is wired to a switch component. Both defs in the list have
            // isSwitch set, and the second utility's GenericSkill is reachable only through this
            // behaviour, not through skillLocator.utility.
            SkillSwitchBehaviour switchBehavior = characterPrefab.AddComponent<SkillSwitchBehaviour>();
            switchBehavior.utilitySkillDefList = new List<SkillDef> { switchSkillDef1, switchSkillDef2 };
        }
        /// <summary>
        /// Each Add method follows the same pattern. It creates a DBZSkillDef and registers it,
        /// adds a GenericSkill, gives that skill a new one-variant SkillFamily, then registers the
        /// family.
        /// </summary>
        private static void AddPrimary(SkillLocator skillLocator)
        {
            DBZSkillDef primarySkillDef = ScriptableObject.CreateInstance<DBZSkillDef>();
            primarySkillDef.activationStateMachineName = "Weapon";
            primarySkillDef.activationState = new SerializableEntityStateType(typeof(DBZMeleeSkillState));
            // With max stock, required stock and stock to consume all at 0, the melee skill never
            // needs or spends stock, so no recharge gates it.
            primarySkillDef.baseMaxStock = 0;
            primarySkillDef.baseRechargeInterval = 0f;
            primarySkillDef.beginSkillCooldownOnSkillEnd = true;
            primarySkillDef.canceledFromSprinting = false;
            primarySkillDef.fullRestockOnAssign = true;
            primarySkillDef.interruptPriority = InterruptPriority.Any;
            primarySkillDef.isCombatSkill = true;
            primarySkillDef.mustKeyPress = false;
            primarySkillDef.cancelSprintingOnActivation = true;
            primarySkillDef.rechargeStock = 0;
            primarySkillDef.requiredStock = 0;
            primarySkillDef.stockToConsume = 0;
            primarySkillDef.icon = Assets.MainAssetBundle.LoadAsset<Sprite>("primary");
            primarySkillDef.skillDescriptionToken = "DBZ_MELEE_SKILL_DESCRIPTION";
            primarySkillDef.skillName = "CELL_M1";
            primarySkillDef.skillNameToken = "CELL_M1";
            R2API.ContentAddition.AddSkillDef(primarySkillDef);

            // The new GenericSkill is stored straight into the primary slot. The family must be
            // attached before the locator reads the skill.
            skillLocator.primary = skillLocator.gameObject.AddComponent<GenericSkill>();
            SkillFamily newFamily = ScriptableObject.CreateInstance<SkillFamily>();
            newFamily.variants = new SkillFamily.Variant[1];
            // GenericSkill exposes skillFamily only for reading, so the private backing field is
            // set by name through reflection. The next line then reads back the same family
            // object.
            R2API.Utils.Reflection.SetFieldValue<SkillFamily>(skillLocator.primary, "_skillFamily", newFamily);
            SkillFamily skillFamily = skillLocator.primary.skillFamily;
            // The viewable node lets the game track this variant for unlock and viewed state,
            // using the skill's name token.
            skillFamily.variants[0] = new SkillFamily.Variant
            {
                skillDef = primarySkillDef,
                viewableNode = new ViewablesCatalog.Node(primarySkillDef.skillNameToken, false, null)
            };
            // The family is registered only after its variant is filled.
            R2API.ContentAddition.AddSkillFamily(skillFamily);
        }
        private static void AddSecondary(SkillLocator skillLocator)
        {
            DBZSkillDef secondarySkillDef = ScriptableObject.CreateInstance<DBZSkillDef>();
            // The Ki Blast runs on the "Slide" state machine, so it can run alongside whatever the
            // "Weapon" machine is doing.
            secondarySkillDef.activationStateMachineName = "Slide";
            secondarySkillDef.activationState = new SerializableEntityStateType(typeof(BaseSequencedKiBlastState));
            secondarySkillDef.baseMaxStock = 1;
            // One stock, refilled one at a time every 6 seconds. The cooldown starts when the
            // skill ends, and each use also spends 0.2 ki.
            secondarySkillDef.baseRechargeInterval = 6f;
            secondarySkillDef.beginSkillCooldownOnSkillEnd = true;
            secondarySkillDef.canceledFromSprinting = false;
            secondarySkillDef.fullRestockOnAssign = true;
            secondarySkillDef.interruptPriority = InterruptPriority.Any;
            secondarySkillDef.isCombatSkill = true;
            secondarySkillDef.mustKeyPress = false;
            secondarySkillDef.cancelSprintingOnActivation = true;
            secondarySkillDef.rechargeStock = 1;
            secondarySkillDef.requiredStock = 1;
            secondarySkillDef.stockToConsume = 1;
            secondarySkillDef.icon = DBZUtils.Prefabs.kiBlastIcon;
            secondarySkillDef.skillDescriptionToken = "CELL_M2_DESCRIPTION";
            secondarySkillDef.skillName = "CELL_M2";
            secondarySkillDef.skillNameToken = "CELL_M2";
            secondarySkillDef.kiCost = 0.2f;
            // The keyword tokens come from the def's own newKeywordTokens member. AddUtility,
            // AddUtilityAlt and both special defs copy them the same way.
            secondarySkillDef.keywordTokens = secondarySkillDef.newKeywordTokens;
            R2API.ContentAddition.AddSkillDef(secondarySkillDef);

            skillLocator.secondary = skillLocator.gameObject.AddComponent<GenericSkill>();
            SkillFamily newFamily = ScriptableObject.CreateInstance<SkillFamily>();
            newFamily.variants = new SkillFamily.Variant[1];
            R2API.Utils.Reflection.SetFieldValue<SkillFamily>(skillLocator.secondary, "_skillFamily", newFamily);
            SkillFamily skillFamily = skillLocator.secondary.skillFamily;
            skillFamily.variants[0] = new SkillFamily.Variant
            {
                skillDef = secondarySkillDef,
                viewableNode = new ViewablesCatalog.Node(secondarySkillDef.skillNameToken, false, null)
            };
            R2API.ContentAddition.AddSkillFamily(skillFamily);
        }
        /// <summary>
        /// Builds the Ki Charge utility, which has no stock or cooldown, and hands its def out for
        /// the switch list.
        /// </summary>
        private static void AddUtility(SkillLocator skillLocator, out SkillDef switchSkillDef)
        {
            DBZSkillDef utilitySkillDef = ScriptableObject.CreateInstance<DBZSkillDef>();
            utilitySkillDef.activationStateMachineName = "NoMovement";
            utilitySkillDef.activationState = new SerializableEntityStateType(typeof(BaseKiState));
            utilitySkillDef.baseMaxStock = 0;
            utilitySkillDef.baseRechargeInterval = 0f;
            utilitySkillDef.beginSkillCooldownOnSkillEnd = true;
            utilitySkillDef.canceledFromSprinting = false;
            utilitySkillDef.fullRestockOnAssign = true;
            utilitySkillDef.interruptPriority = InterruptPriority.Any;
            utilitySkillDef.isCombatSkill = true;
            utilitySkillDef.mustKeyPress = false;
            utilitySkillDef.cancelSprintingOnActivation = true;
            utilitySkillDef.rechargeStock = 0;
            utilitySkillDef.requiredStock = 0;
            utilitySkillDef.stockToConsume = 0;
            utilitySkillDef.icon = Assets.MainAssetBundle.LoadAsset<Sprite>("utility");
            utilitySkillDef.skillDescriptionToken = "DBZ_KICHARGE_DESCRIPTION";
            utilitySkillDef.skillName = "DBZ_KICHARGE_NAME";
            utilitySkillDef.skillNameToken = "DBZ_KICHARGE_NAME";
            // Both flags mark this def for the switch behaviour and for the DBZUtils ki charge
            // handling. The name and description tokens come from that library, not from
            // RegisterStates.
            utilitySkillDef.isSwitch = true;
            utilitySkillDef.keywordTokens = utilitySkillDef.newKeywordTokens;
            utilitySkillDef.isKiCharge = true;
            // The out value is the same object that is registered and placed in the family below.
            switchSkillDef = utilitySkillDef;
            R2API.ContentAddition.AddSkillDef(utilitySkillDef);

            skillLocator.utility = skillLocator.gameObject.AddComponent<GenericSkill>();
            SkillFamily newFamily = ScriptableObject.CreateInstance<SkillFamily>();
            newFamily.variants = new SkillFamily.Variant[1];
            R2API.Utils.Reflection.SetFieldValue<SkillFamily>(skillLocator.utility, "_skillFamily", newFamily);
            SkillFamily skillFamily = skillLocator.utility.skillFamily;
            skillFamily.variants[0] = new SkillFamily.Variant
            {
                skillDef = utilitySkillDef,
                viewableNode = new ViewablesCatalog.Node(utilitySkillDef.skillNameToken, false, null)
            };
            R2API.ContentAddition.AddSkillFamily(skillFamily);
        }
        /// <summary>
        /// Builds the Energy Barrier, the second switchable utility. It has one stock, a 6-second
        /// recharge and a 0.2 ki cost.
        /// </summary>
        private static void AddUtilityAlt(SkillLocator skillLocator, out SkillDef switchSkillDef)
        {
            DBZSkillDef utilitySkillDefAlt = ScriptableObject.CreateInstance<DBZSkillDef>();
            utilitySkillDefAlt.activationStateMachineName = "NoMovement";
            utilitySkillDefAlt.activationState = new SerializableEntityStateType(typeof(BaseEnergyBarrierState));
            utilitySkillDefAlt.baseMaxStock = 1;
            utilitySkillDefAlt.baseRechargeInterval = 6f;
            utilitySkillDefAlt.beginSkillCooldownOnSkillEnd = true;
            utilitySkillDefAlt.canceledFromSprinting = false;
            utilitySkillDefAlt.fullRestockOnAssign = true;
            utilitySkillDefAlt.interruptPriority = InterruptPriority.Any;
            utilitySkillDefAlt.isCombatSkill = true;
            utilitySkillDefAlt.mustKeyPress = false;
            utilitySkillDefAlt.cancelSprintingOnActivation = true;
            utilitySkillDefAlt.rechargeStock = 1;
            utilitySkillDefAlt.requiredStock = 1;
            utilitySkillDefAlt.stockToConsume = 1;
            utilitySkillDefAlt.icon = DBZUtils.Prefabs.barrierIcon;
            utilitySkillDefAlt.skillDescriptionToken = "CELL_UTILITY_DESCRIPTION";
            utilitySkillDefAlt.skillName = "CELL_UTILITY";
            utilitySkillDefAlt.skillNameToken = "CELL_UTILITY";
            utilitySkillDefAlt.isSwitch = true;
            utilitySkillDefAlt.kiCost = 0.2f;
            utilitySkillDefAlt.keywordTokens = utilitySkillDefAlt.newKeywordTokens;
            switchSkillDef = utilitySkillDefAlt;
            R2API.ContentAddition.AddSkillDef(utilitySkillDefAlt);

            // This GenericSkill is not assigned to any SkillLocator slot. Only the switch
            // behaviour's list refers to its def.
            GenericSkill newUtility = skillLocator.gameObject.AddComponent<GenericSkill>();
            SkillFamily newFamily = ScriptableObject.CreateInstance<SkillFamily>();
            newFamily.variants = new SkillFamily.Variant[1];
            R2API.Utils.Reflection.SetFieldValue<SkillFamily>(newUtility, "_skillFamily", newFamily);
            SkillFamily skillFamily = newUtility.skillFamily;
            skillFamily.variants[0] = new SkillFamily.Variant
            {
                skillDef = utilitySkillDefAlt,
                viewableNode = new ViewablesCatalog.Node(utilitySkillDefAlt.skillNameToken, false, null)
            };
            R2API.ContentAddition.AddSkillFamily(skillFamily);
        }
        /// <summary>
        /// Builds a special slot with two variants. Supernova is the first variant and the default,
        /// and Kamehameha is appended as a second choice. Both cost 0.55 ki and recharge one stock
        /// every 12 seconds.
        /// </summary>
        private static void AddSpecial(SkillLocator skillLocator)
        {
            DBZSkillDef specialSkillDef = ScriptableObject.CreateInstance<DBZSkillDef>();
            specialSkillDef.activationStateMachineName = "NoMovement";
            // The first variant is the state type Special, which RegisterStates adds to the
            // content.
            specialSkillDef.activationState = new SerializableEntityStateType(typeof(Special));
            specialSkillDef.baseMaxStock = 1;
            specialSkillDef.baseRechargeInterval = 12f;
            specialSkillDef.beginSkillCooldownOnSkillEnd = true;
            specialSkillDef.canceledFromSprinting = false;
            specialSkillDef.fullRestockOnAssign = true;
            specialSkillDef.interruptPriority = InterruptPriority.Any;
            specialSkillDef.isCombatSkill = true;
            specialSkillDef.mustKeyPress = false;
            specialSkillDef.cancelSprintingOnActivation = true;
            specialSkillDef.rechargeStock = 1;
            specialSkillDef.requiredStock = 1;
            specialSkillDef.stockToConsume = 1;
            specialSkillDef.icon = DBZUtils.Prefabs.supernovaIcon;
            specialSkillDef.skillDescriptionToken = "CELL_SPEC_DESCRIPTION";
            specialSkillDef.skillName = "CELL_SPEC";
            specialSkillDef.skillNameToken = "CELL_SPEC";
            specialSkillDef.kiCost = 0.55f;
            specialSkillDef.keywordTokens = specialSkillDef.newKeywordTokens;
            R2API.ContentAddition.AddSkillDef(specialSkillDef);

            skillLocator.special = skillLocator.gameObject.AddComponent<GenericSkill>();
            SkillFamily newFamily = ScriptableObject.CreateInstance<SkillFamily>();
            newFamily.variants = new SkillFamily.Variant[1];
            R2API.Utils.Reflection.SetFieldValue<SkillFamily>(skillLocator.special, "_skillFamily", newFamily);
            SkillFamily skillFamily = skillLocator.special.skillFamily;
            skillFamily.variants[0] = new SkillFamily.Variant
            {
                skillDef = specialSkillDef,
                viewableNode = new ViewablesCatalog.Node(specialSkillDef.skillNameToken, false, null)
            };
            R2API.ContentAddition.AddSkillFamily(skillFamily);

            // The local variable is reused for the second def. The first def is already registered
            // and held by the family's first variant, so it is not lost.
            specialSkillDef = ScriptableObject.CreateInstance<DBZSkillDef>();
            specialSkillDef.activationStateMachineName = "NoMovement";
            specialSkillDef.activationState = new SerializableEntityStateType(typeof(SpecialKamehameha));
            specialSkillDef.baseMaxStock = 1;
            specialSkillDef.baseRechargeInterval = 12f;
            specialSkillDef.beginSkillCooldownOnSkillEnd = true;
            specialSkillDef.canceledFromSprinting = false;
            specialSkillDef.fullRestockOnAssign = true;
            specialSkillDef.interruptPriority = InterruptPriority.Any;
            specialSkillDef.isCombatSkill = true;
            specialSkillDef.mustKeyPress = false;
            specialSkillDef.cancelSprintingOnActivation = true;
            specialSkillDef.rechargeStock = 1;
            specialSkillDef.requiredStock = 1;
            specialSkillDef.stockToConsume = 1;
            specialSkillDef.icon = DBZUtils.Prefabs.kamehamehaIcon;
            specialSkillDef.skillDescriptionToken = "CELL_SPEC_ALT_DESCRIPTION";
            specialSkillDef.skillName = "CELL_SPEC_ALT";
            specialSkillDef.skillNameToken = "CELL_SPEC_ALT";
            specialSkillDef.kiCost = 0.55f;
            specialSkillDef.keywordTokens = specialSkillDef.newKeywordTokens;
            R2API.ContentAddition.AddSkillDef(specialSkillDef);

            // The family was registered above with one variant. It is grown in place afterwards,
            // which works because variants is a field on the same family object, so Array.Resize
            // can replace the array through ref.
            Array.Resize(ref skillFamily.variants, skillFamily.variants.Length + 1);
            skillFamily.variants[skillFamily.variants.Length - 1] = new SkillFamily.Variant
            {
                skillDef = specialSkillDef,
                viewableNode = new ViewablesCatalog.Node(specialSkillDef.skillNameToken, false, null)
            };
        }
    }
}
