using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fields marked NonSerialized are not saved in scenes or prefabs and do not show in the Inspector,
/// so they must be assigned at runtime.
/// </summary>
public class Character : MonoBehaviour
{
    [System.NonSerialized]
    public bool isPlayer;
    [System.NonSerialized]
    public bool isEnemy;
    [System.NonSerialized]
    public Animator humanoid;
    [System.NonSerialized]
    public Rigidbody humanoidRigidbody;
    [System.NonSerialized]
    public CapsuleCollider humanoidCollider;
    [System.NonSerialized]
    public List<Material[]> humanoidMaterials;
    [System.NonSerialized]
    public Material humanoidKilledMaterial;
    [System.NonSerialized]
    public ActiveRagdoll activeRagdoll;
    [System.NonSerialized]
    public CharacterUi ui;
    [System.NonSerialized]
    public SkillManager skill;
    [System.NonSerialized]
    public LineRenderer skillLine;

    [System.NonSerialized]
    public List<Vector3> skillSearchInputs;
    [System.NonSerialized]
    public List<Vector3> skillInputs;
    [System.NonSerialized]
    public List<Vector3> skillWorldInputs;
    [System.NonSerialized]
    public TrailRenderer[] trails;

    [System.NonSerialized]
    public float hp;
    [System.NonSerialized]
    public float maxHp;
    [System.NonSerialized]
    public int combo;
    [System.NonSerialized]
    public int direction;
    [System.NonSerialized]
    public bool ground;
    [System.NonSerialized]
    public bool killed;
    [System.NonSerialized]
    public float maxVelocity;
    [System.NonSerialized]
    public List<GameObject> damageEffects;
    [System.NonSerialized]
    public bool isStun;
    [System.NonSerialized]
    public bool isFloating;
    [System.NonSerialized]
    public List<AttackTrigger> attackTriggers = new List<AttackTrigger>();
    [System.NonSerialized]
    public Damageable damageable = new Damageable();
    [System.NonSerialized]
    public Dictionary<AttackType, List<SkillData>> skillData = new Dictionary<AttackType, List<SkillData>>();
    [System.NonSerialized]
    public (SkillData, Character) currentAttack;

    [System.NonSerialized]
    public ManualCoroutine coSkill;
    [System.NonSerialized]
    public ManualCoroutine coDamege;
    [System.NonSerialized]
    public ManualCoroutine coDamageMaterial;
    [System.NonSerialized]
    public ManualCoroutine coDamageMotion;

    /// <summary>
    /// Derived characters override this property, and the base returns the default value of 0.
    /// </summary>
    public virtual float attackDamage => default;

    /// <summary>
    /// Takes hp, attack and isPlayer per level, so one instance can be set up again for each level.
    /// </summary>
    protected void StartLevel(Data data, float hp, float attack, bool isPlayer)
    {
    }

    public void OnBeginDamage(Data data)
    {
    }

    public void OnEndDamage(Data data)
    {
    }

    public void OnBeginSKill(Data data, SkillData skillData)
    {
    }

    public void OnEndSkill(Data data)
    {
    }

    /// <summary>
    /// This is not a Unity message name, so Unity never calls it on its own and an owner must call
    /// it every physics step.
    /// </summary>
    public void ManualFixedUpdate(Data data)
    {
    }

    /// <summary>
    /// Like ManualFixedUpdate, this is only called from outside and never by Unity.
    /// </summary>
    public void ManualUpdate(Data data)
    {
    }
}
