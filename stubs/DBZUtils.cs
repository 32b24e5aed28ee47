// Stand-in for DBZUtils (com.Garterio.DBZUtils), the Dragon Ball mod that Cell builds on, written from the plugin's calls:
// it sets up a survivor's body and config file and keeps the DBZ defs; its components and skill states hold data, with no combat.
using System.Collections.Generic;
using System.IO;
using BepInEx;
using BepInEx.Configuration;
using EntityStates;
using R2API;
using RoR2;
using RoR2.Skills;
using UnityEngine;

namespace DBZUtils
{
    public static class DBZSurvivors
    {
        public static Dictionary<GameObject, TransformMemory> survivorSceneProps = new Dictionary<GameObject, TransformMemory>();

        public static CharacterBody SetupNewDBZSurvivor(GameObject model, string name, out SurvivorDef survivorDef)
        {
            GameObject bodyPrefab = new GameObject(name + "Body");
            CharacterBody body = bodyPrefab.AddComponent<CharacterBody>();
            body.aimOriginTransform = new GameObject("AimOrigin").transform;
            bodyPrefab.AddComponent<KiBehaviour>();
            bodyPrefab.AddComponent<DBZSkillBehaviour>();
            bodyPrefab.AddComponent<EntityStateMachine>();
            bodyPrefab.AddComponent<CharacterDeathBehavior>();
            bodyPrefab.AddComponent<SkillLocator>();
            Transform modelBase = new GameObject("ModelBase").transform;
            model.transform.parent = modelBase;
            bodyPrefab.AddComponent<ModelLocator>().modelBaseTransform = modelBase;
            bodyPrefab.AddComponent<CameraTargetParams>();

            survivorDef = ScriptableObject.CreateInstance<SurvivorDef>();
            survivorDef.bodyPrefab = bodyPrefab;
            ContentAddition.AddSurvivorDef(survivorDef);
            return body;
        }

        public class TransformMemory
        {
            public Vector3 position;
        }
    }

    public static class DBZSurvivorCatalog
    {
        public static Dictionary<string, DBZSurvivorDef> dbzSurvivorDefs = new Dictionary<string, DBZSurvivorDef>();

        public static void AddDBZSurvivorDef(string token, DBZSurvivorDef def)
        {
            dbzSurvivorDefs[token] = def;
        }
    }

    public class DBZSurvivorDef : ScriptableObject
    {
        public uint attackVO;
        public uint bossEncounterVO;
        public uint bossKillVO;
        public uint heavyHitVO;
        public uint killVO;
        public uint lightHitVO;
        public uint skillVO;
        public uint deathVO;
        public VFXColor vfxColor;
        public ConfigFile config;
        public List<string> powerupBodyList;
        public PowerupMemory memory;

        public enum VFXColor
        {
            Green,
            Purple,
            Aqua
        }

        public class PowerupMemory
        {
            public float spentKiCoefficient;
            public float baseKillCoefficient;
            public float regularKillCoefficient;
            public float eliteKillCoefficient;
            public float bossKillCoefficient;
            public float baseItemCoefficient;
            public float whiteItemCoefficient;
            public float greenItemCoefficient;
            public float bossItemCoefficient;
            public float redItemCoefficient;
            public float lunarItemMaxCoefficient;
            public float moddedTierItemCoefficient;
            public float baseDamageDealtCoefficient;
            public float baseDamageTakenCoefficient;
            public int requiredKillsForBonus;
            public float bonusBasedOnRequiredKills;
        }
    }

    public static class Prefabs
    {
        public static GameObject DBZPodPrefab = new GameObject("DBZPodPrefab");
        public static GameObject supernovaProjectile = new GameObject("SupernovaProjectile");
        public static Sprite kiBlastIcon = new Sprite { name = "kiBlastIcon" };
        public static Sprite barrierIcon = new Sprite { name = "barrierIcon" };
        public static Sprite supernovaIcon = new Sprite { name = "supernovaIcon" };
        public static Sprite kamehamehaIcon = new Sprite { name = "kamehamehaIcon" };
    }

    public static class Utils
    {
        public static ConfigFile CreateConfig(CharacterBody body)
        {
            return new ConfigFile(Path.Combine(Paths.ConfigPath, body.name + ".cfg"));
        }

        public static GameObject RemoveDither(GameObject model, string name)
        {
            return new GameObject(name);
        }

        public static GameObject CreateHitbox(string name, Transform parent, Vector3 scale)
        {
            GameObject hitbox = new GameObject(name);
            hitbox.transform.parent = parent;
            hitbox.transform.localScale = scale;
            return hitbox;
        }
    }

    public class KiBehaviour : MonoBehaviour
    {
        public bool hasPowerup;
        public bool passiveRegen;
        public float maxKiValue = 1f;
        public float passiveRegenValue;
    }

    public class DBZSkillBehaviour : MonoBehaviour
    {
        public float baseSecondaryCost;
    }

    public class SkillSwitchBehaviour : MonoBehaviour
    {
        public List<SkillDef> utilitySkillDefList;
    }

    public class DBZSkillDef : SkillDef
    {
        public float kiCost;
        public bool isSwitch;
        public bool isKiCharge;
        public string[] newKeywordTokens;
    }

    public class DBZCharacterMain : EntityState
    {
    }

    public class DBZMeleeSkillState : EntityState
    {
    }

    public class BaseSequencedKiBlastState : EntityState
    {
    }

    public class BaseKiState : EntityState
    {
    }

    public class BaseEnergyBarrierState : EntityState
    {
    }

    public class BasePowerupSpawnState : EntityState
    {
    }

    public class BaseEventProjectileState : EntityState
    {
        public GameObject projectilePrefab;
        public string animationStateName;
        public string playbackRateParam;
        public uint soundID;
    }

    public class BaseKamehamehaState : EntityState
    {
        public float baseKiCost;
    }
}
