using System;
using System.Collections;
using System.Collections.Generic;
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
    }

    public void Spawn(Data data)
    {
    }

    public IEnumerator CoDamage(Data data, AttackData attack)
    {
        yield break;
    }

    /// <summary>
    /// Takes the damage's value off hp.
    /// </summary>
    public void Damage(Data data, Damage damage)
    {
        hp -= damage.value;
    }

    /// <summary>
    /// The pause on a hit; lifeIndex picks which of the level's enemies pauses.
    /// </summary>
    public IEnumerator CoHitStop(Data data, float velocity, int lifeIndex = 0)
    {
        yield break;
    }

    /// <summary>
    /// Completes immediately; updateDirection defaults to true.
    /// </summary>
    public IEnumerator CoPlaySkill(Data data, SkillTrigger skillTrigger, bool updateDirection = true)
    {
        yield break;
    }
    
    /// <summary>
    /// Always returns null, so callers must handle having no skill.
    /// </summary>
    public SkillTrigger GetSkill(Data data)
    {
        return null;
    }

    public void UpdateDirection(Data data, float ratio)
    {
    }

    public void ManualUpdate(Data data)
    {
    }

    public void ManualLateUpdate(Data data)
    {
    }

    public void Attack(Data data)
    {
    }

    public void ClearLevel()
    {
    }

    public void FailLevel()
    {
    }
}
