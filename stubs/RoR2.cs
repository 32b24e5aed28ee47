// Stand-in for Risk of Rain 2 (the game): plain data holders with the fields that the plugin and the other stand-ins use.
// No game runs here: nothing reads these values but the plugin's own callers.
using System;
using RoR2.Skills;
using UnityEngine;

namespace RoR2
{
    public class CharacterBody : MonoBehaviour
    {
        public string baseNameToken;
        public string subtitleNameToken;
        public BodyFlags bodyFlags;
        public bool rootMotionInMainState;
        public float mainRootSpeed;
        public float baseMaxHealth;
        public float levelMaxHealth;
        public float baseRegen;
        public float levelRegen;
        public float baseMaxShield;
        public float levelMaxShield;
        public float baseMoveSpeed;
        public float levelMoveSpeed;
        public float baseAcceleration;
        public float baseJumpPower;
        public float levelJumpPower;
        public float baseDamage;
        public float levelDamage;
        public float baseAttackSpeed;
        public float levelAttackSpeed;
        public float baseCrit;
        public float levelCrit;
        public float baseArmor;
        public float levelArmor;
        public int baseJumpCount;
        public float sprintingSpeedMultiplier;
        public bool wasLucky;
        public bool hideCrosshair;
        public HullClassification hullClassification;
        public Texture portraitIcon;
        public bool isChampion;
        public GameObject currentVehicle;
        public uint skinIndex;
        public GameObject preferredPodPrefab;
        public Color bodyColor;
        public Transform aimOriginTransform;

        [Flags]
        public enum BodyFlags
        {
            None = 0,
            ImmuneToExecutes = 1
        }
    }

    /// <summary>
    /// Only Human is defined in this stub, while the game's HullClassification also has larger hull
    /// sizes.
    /// </summary>
    public enum HullClassification
    {
        Human
    }

    public class SurvivorDef : ScriptableObject
    {
        public GameObject bodyPrefab;
        public GameObject displayPrefab;
        public Color primaryColor;
        public float desiredSortPosition;
        public bool hidden;
    }

    public class SkillLocator : MonoBehaviour
    {
        public GenericSkill primary;
        public GenericSkill secondary;
        public GenericSkill utility;
        public GenericSkill special;
    }

    public class GenericSkill : MonoBehaviour
    {
        private SkillFamily _skillFamily;

        public SkillFamily skillFamily => _skillFamily;
    }

    public class EntityStateMachine : MonoBehaviour
    {
        public EntityStates.SerializableEntityStateType initialStateType;
        public EntityStates.SerializableEntityStateType mainStateType;
    }

    public class CharacterDeathBehavior : MonoBehaviour
    {
        public EntityStates.SerializableEntityStateType deathState;
    }

    public class ModelLocator : MonoBehaviour
    {
        public Transform modelBaseTransform;
    }

    public class CameraTargetParams : MonoBehaviour
    {
        public CharacterCameraParams cameraParams;
    }

    public class CharacterCameraParams : ScriptableObject
    {
    }

    public static class ViewablesCatalog
    {
        public class Node
        {
            public Node(string name, bool isFolder, Node parent)
            {
            }
        }
    }
}

namespace RoR2.Skills
{
    public class SkillDef : ScriptableObject
    {
        public string activationStateMachineName;
        public EntityStates.SerializableEntityStateType activationState;
        public int baseMaxStock;
        public float baseRechargeInterval;
        public bool beginSkillCooldownOnSkillEnd;
        public bool canceledFromSprinting;
        public bool fullRestockOnAssign;
        /// <summary>
        /// Only Any is defined in this stub, while the game's InterruptPriority also ranks higher
        /// priorities such as Skill, Pain, Frozen and Death.
        /// </summary>
        public EntityStates.InterruptPriority interruptPriority;
        public bool isCombatSkill;
        public bool mustKeyPress;
        public bool cancelSprintingOnActivation;
        public int rechargeStock;
        public int requiredStock;
        public int stockToConsume;
        public Sprite icon;
        public string skillDescriptionToken;
        public string skillName;
        public string skillNameToken;
        public string[] keywordTokens;
    }

    public class SkillFamily : ScriptableObject
    {
        public Variant[] variants;

        public struct Variant
        {
            public SkillDef skillDef;
            public ViewablesCatalog.Node viewableNode;
        }
    }
}

namespace RoR2.Projectile
{
    public class ProjectileController : MonoBehaviour
    {
    }
}

namespace EntityStates
{
    public class EntityState
    {
        public virtual void OnEnter()
        {
        }
    }

    /// <summary>
    /// This stub keeps the Type itself, while the game's struct stores the type's name and resolves
    /// the Type from it.
    /// </summary>
    public struct SerializableEntityStateType
    {
        public SerializableEntityStateType(Type stateType)
        {
            this.stateType = stateType;
        }

        public Type stateType { get; }
    }

    public enum InterruptPriority
    {
        Any
    }
}

namespace EntityStates.Commando
{
    public class DeathState : EntityState
    {
    }
}
