/*
 * Holds the state of one fighting character. A subclass calls StartLevel to fill it, and the level
 * then drives it each frame through ManualUpdate and ManualFixedUpdate. Skills and hits flip flags
 * and the animator through the OnBegin and OnEnd pairs. StartLevel must come first, since the
 * components, lists and four coroutines used by the other methods are only created there.
 */
using System.Collections.Generic;
using UnityEngine;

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
    /// <summary>
    /// The attack row's value: what one of this character's skills takes off the other's hp.
    /// </summary>
    [System.NonSerialized]
    public float attack;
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
    /// <summary>
    /// The skill being played and its owner. It is reset to default when no skill runs, and
    /// CreateAttack reads its first item.
    /// </summary>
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
    /// Zero here; CreateAttack takes its damage from the attack field, not from this property.
    /// </summary>
    public virtual float attackDamage => default;

    /// <summary>
    /// Each call resets the counters and builds new lists and coroutines, so anything still running
    /// from an earlier level is dropped. It needs an ActiveRagdoll on the same object, and looks
    /// for the Animator among the children.
    /// </summary>
    protected void StartLevel(Data data, float hp, float attack, bool isPlayer)
    {
        this.hp = hp;
        maxHp = hp;
        this.attack = attack;
        this.isPlayer = isPlayer;
        // isEnemy is always the opposite of isPlayer.
        isEnemy = !isPlayer;
        combo = 0;
        killed = false;
        isStun = false;
        isFloating = false;
        maxVelocity = data.character.maxVelocity;
        currentAttack = default;
        humanoid = GetComponentInChildren<Animator>();
        humanoidRigidbody = GetComponent<Rigidbody>();
        humanoidCollider = GetComponent<CapsuleCollider>();
        activeRagdoll = GetComponent<ActiveRagdoll>();
        activeRagdoll.Initialize(data);
        skill = GetComponent<SkillManager>();
        trails = GetComponentsInChildren<TrailRenderer>();
        damageEffects = new List<GameObject>();
        skillSearchInputs = new List<Vector3>();
        skillInputs = new List<Vector3>();
        skillWorldInputs = new List<Vector3>();
        coSkill = new ManualCoroutine();
        coDamege = new ManualCoroutine();
        coDamageMaterial = new ManualCoroutine();
        coDamageMotion = new ManualCoroutine();
        // The hp bar and the name label over the character, in the level so they go with it.
        ui = Instantiate(Resources.Load<CharacterUi>("CharacterUi"), data.level.root.transform);
        // Set comes last because the hp bar reads hp and maxHp, which are already assigned above.
        ui.Set(data, this);
    }

    /// <summary>
    /// A hit: the character is stunned, its skin flashes and its body is knocked back.
    /// </summary>
    public void OnBeginDamage(Data data)
    {
        isStun = true;
        // Run replaces any flash still running, so a second hit restarts it rather than stacking.
        // ManualUpdate steps it.
        coDamageMaterial.Run(SkillCharacterUtil.CoDamageMaterial(this));
    }

    /// <summary>
    /// The hit is over: the body stands again at full joint force.
    /// </summary>
    public void OnEndDamage(Data data)
    {
        isStun = false;
        isFloating = false;
        humanoid.SetBool(Config.IsFloatingKey, false);
        // Joint rotation force is set to the largest float value.
        activeRagdoll.SetRotationForce(float.MaxValue);
    }

    public void OnBeginSKill(Data data, SkillData skillData)
    {
        currentAttack = (skillData, this);
        // Counts the skills begun; in this class only StartLevel resets it.
        combo++;
        humanoid.SetBool(AnimatorParameters.Status.BOOL_ATTACK, true);
    }

    public void OnEndSkill(Data data)
    {
        // An attack created after this carries a default skill.
        currentAttack = default;
        humanoid.SetBool(AnimatorParameters.Status.BOOL_ATTACK, false);
    }

    /// <summary>
    /// This character's skill lands on the target: the attack the level deals next frame, of the
    /// attack row's value, at the target's body.
    /// </summary>
    protected AttackData CreateAttack(Character target)
    {
        // The damage is the attack field whatever the skill, so attack 10 always gives damage 10.
        // The hit point is one unit above the target's origin.
        return new AttackData
        {
            startAt = System.DateTime.Now,
            fromCharacter = this,
            fromHit = humanoidRigidbody,
            toCharacter = target,
            toHit = target.humanoidRigidbody,
            position = target.transform.position + Vector3.up,
            skill = currentAttack.Item1,
            damage = attack,
        };
    }

    public void ManualFixedUpdate(Data data)
    {
        // The body is held to its top speed.
        if (maxVelocity > 0f)
        {
            // For example, velocity (6, 8, 0) has magnitude 10, and with maxVelocity 5 it becomes
            // (3, 4, 0). A maxVelocity of zero or below leaves the speed unclamped.
            humanoidRigidbody.velocity = Vector3.ClampMagnitude(humanoidRigidbody.velocity, maxVelocity);
        }
    }

    public void ManualUpdate(Data data)
    {
        // Each coroutine advances one step per call in this order. One started by Run takes its
        // first step on the next call.
        coSkill.MoveNext();
        coDamege.MoveNext();
        coDamageMaterial.MoveNext();
        coDamageMotion.MoveNext();
    }
}
