using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// The update hooks are called manually with the shared Data, not through Unity's Update messages.
/// </summary>
public class Enemy : Character
{
    public string modelName;
    [SerializeField] private float _maxHp;
    [SerializeField] private bool _randomSpawn;

    /// <summary>
    /// These runtime fields are excluded from serialization, so they start at defaults on every
    /// load.
    /// </summary>
    [NonSerialized] public int damageCount;
    [NonSerialized] public int attackCount;
    [NonSerialized] public float skillTriggerTime;
    [NonSerialized] public PlayableDirector playableDirector;
    [NonSerialized] public Vector3 originalPosition;

    [NonSerialized] public EnemyLevelMaster enemyLevelMaster;
    [NonSerialized] public EnemyAttackMaster enemyAttackMaster;

    /// <summary>
    /// Always zero for this enemy type.
    /// </summary>
    public override float attackDamage => 0f;
    public void StartLevel(Data data, EnemyLevelMaster enemyLevel)
    {
        enemyLevelMaster = enemyLevel;
        StartLevel(data, enemyLevel.hp, enemyLevel.attack, false);
        combo = enemyLevel.combo;
        damageCount = 0;
        attackCount = 0;
        originalPosition = transform.position;
        playableDirector = GetComponentInChildren<PlayableDirector>();
        UpdateDirection(data, 1f);
        // Its skills run the same commands as the player's, with an attack trigger of their own.
        attackTriggers.Add(new AttackTrigger { isTrigger = true });
        skillData[AttackType.TWO_STEP] = SkillMasterData.GetAllSkillMaster().Select(a => SkillMasterData.GetSkillData(a.skillName, this)).ToList();
        // The first skill comes after the idle timer of the trigger chosen at no counts.
        enemyAttackMaster = enemyLevel.GetSkillTrigger(damageCount, attackCount);
        skillTriggerTime = UnityEngine.Random.Range(enemyAttackMaster.idleMinTime, enemyAttackMaster.idleMaxTime);
    }

    /// <summary>
    /// Comes on at full hp, at its place or, with random spawn, a little beside it. With no level
    /// row (the skill preview's copy) its hp is the one set on it and its place where it was put.
    /// </summary>
    public void Spawn(Data data)
    {
        if (enemyLevelMaster == null)
        {
            maxHp = _maxHp;
            originalPosition = transform.position;
        }
        hp = maxHp;
        killed = false;
        transform.position = originalPosition + (_randomSpawn ? new Vector3(UnityEngine.Random.Range(-1f, 1f), 0f, 0f) : Vector3.zero);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The enemy's side of a hit (its hp is already lowered by the level): it counts the hit, is
    /// knocked back, and fights back after the damage timer of the trigger its counts now choose.
    /// </summary>
    public IEnumerator CoDamage(Data data, AttackData attack)
    {
        damageCount++;
        // The knockback's first step sees whether it was stunned before this hit.
        coDamageMotion.Run(SkillCharacterUtil.CoDamageMotion(this, attack));
        coDamageMotion.MoveNext();
        OnBeginDamage(data);
        yield return ManualCoroutine.CoWait(0.5f);
        OnEndDamage(data);
        enemyAttackMaster = enemyLevelMaster.GetSkillTrigger(damageCount, attackCount);
        skillTriggerTime = UnityEngine.Random.Range(enemyAttackMaster.damageMinTime, enemyAttackMaster.damageMaxTime);
    }

    /// <summary>
    /// Takes the damage's value off hp, down to no less than zero.
    /// </summary>
    public void Damage(Data data, Damage damage)
    {
        hp = Mathf.Max(0f, hp - damage.value);
    }

    /// <summary>
    /// The pause on a hit; lifeIndex picks which of the level's enemies pauses.
    /// </summary>
    public IEnumerator CoHitStop(Data data, float velocity, int lifeIndex = 0)
    {
        // Its motion holds a hundredth of a second per unit of the hit's speed, at most 0.1 s.
        var life = data.level.enemies[lifeIndex];
        life.humanoid.speed = 0f;
        yield return new WaitForSeconds(Mathf.Min(0.1f, velocity / 100f));
        life.humanoid.speed = 1f;
    }

    /// <summary>
    /// Plays the trigger's skill, then its hit; updateDirection defaults to true.
    /// </summary>
    public IEnumerator CoPlaySkill(Data data, SkillTrigger skillTrigger, bool updateDirection = true)
    {
        if (updateDirection)
        {
            UpdateDirection(data, 1f);
        }
        // The trigger's skill is the one of the same name: its command runs as the player's does.
        var skillData = SkillMasterData.GetSkillData(skillTrigger.name, this);
        OnBeginSKill(data, skillData);
        humanoid.SetTrigger(skillTrigger.animationName);
        yield return skillData.command.CoExecute(skillTrigger.skillSearchInputs);
        // The wind-up, the hit, then the follow-through; a projectile's hit lands where it touches
        // (OnDamaged).
        yield return ManualCoroutine.CoWait(0.4f);
        if (skillData.command is not (FireballCommand or EruptionCommand))
        {
            Attack(data);
        }
        yield return ManualCoroutine.CoWait(0.4f);
        OnEndSkill(data);
        // The next skill comes after the idle timer of the trigger its counts now choose.
        enemyAttackMaster = enemyLevelMaster.GetSkillTrigger(damageCount, attackCount);
        skillTriggerTime = UnityEngine.Random.Range(enemyAttackMaster.idleMinTime, enemyAttackMaster.idleMaxTime);
    }
    
    /// <summary>
    /// The skill to play now: null until the timer has run out, and while the enemy is busy with a
    /// skill or a hit; then one of the trigger's skills, by chance.
    /// </summary>
    public SkillTrigger GetSkill(Data data)
    {
        if (skillTriggerTime > 0f || coSkill.IsRunning || isStun || killed)
        {
            return null;
        }
        var skillTriggerName = enemyAttackMaster.skillTriggerNames[UnityEngine.Random.Range(0, enemyAttackMaster.skillTriggerNames.Length)];
        return Array.Find(GetComponentsInChildren<SkillTrigger>(true), a => a.name == skillTriggerName);
    }

    /// <summary>
    /// Turns toward the player; ratio 1 turns at once, smaller ratios part of the way.
    /// </summary>
    public void UpdateDirection(Data data, float ratio)
    {
        direction = data.level.player.transform.position.x > transform.position.x ? 1 : -1;
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0f, direction > 0 ? 0f : 180f, 0f), ratio);
    }

    /// <summary>
    /// Steps its skill and hit, and runs its timer down while it is free.
    /// </summary>
    public void ManualUpdate(Data data)
    {
        base.ManualUpdate(data);
        if (coSkill.IsRunning || isStun || killed)
        {
            return;
        }
        skillTriggerTime -= Time.deltaTime;
    }

    public void ManualLateUpdate(Data data)
    {
        if (coSkill.IsRunning == false)
        {
            UpdateDirection(data, 0.1f);
        }
    }

    /// <summary>
    /// The skill's hit on the player, counted and dealt by the level.
    /// </summary>
    public void Attack(Data data)
    {
        attackCount++;
        data.level.enemyAttacks.Add(CreateAttack(data.level.player));
    }

    /// <summary>
    /// A projectile of the player's skill touched it: the player's hit lands now.
    /// </summary>
    private void OnDamaged(Damage damage)
    {
        var data = MainManager.instance.data;
        data.level.player.Attack(data, this);
    }

    /// <summary>
    /// Beaten: it stops fighting, its body goes limp and its skin blinks.
    /// </summary>
    public void ClearLevel()
    {
        killed = true;
        coSkill.Stop();
        activeRagdoll.SetRotationSpring(0f);
        coDamageMaterial.Run(SkillCharacterUtil.CoKilled(this));
    }

    /// <summary>
    /// The player is down: it stops fighting.
    /// </summary>
    public void FailLevel()
    {
        coSkill.Stop();
        humanoid.SetBool(AnimatorParameters.Status.BOOL_ATTACK, false);
    }
}
