using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;


public class Level : MonoBehaviour
{
    [SerializeField] private Player          player;
    [SerializeField] private Enemy[]         enemies;
    [SerializeField] private LevelStage      stage;
    [SerializeField] private LevelCamera     camera;


    /// <summary>
    /// Runs as a coroutine, so level start-up can span several frames.
    /// </summary>
    public IEnumerator CoStartLevel( Data data )
    {
        data.level.player = player;
        data.level.enemies = enemies;
        data.level.enemyIndex = 0;
        data.level.enemy = enemies[0];
        data.level.stage = stage;
        data.level.camera = camera;
        stage.StartLevel( data );
        camera.StartLevel( data );
        player.StartLevel( data );
        // Each enemy takes the strength row of this level; past the end of the table, its last row.
        EnemyLevelMaster enemyLevel = MasterData.enemyLevels.LastOrDefault( a => a.level <= data.user.level );
        enemies.ForEach( enemy => enemy.StartLevel( data, enemyLevel ) );
        data.game.system.OnLevelStart();
        // A retry asked for in the last level has brought this one; from here the flag is free again.
        data.level.retry = false;
        while ( data.IsPlaying() && data.level.retry == false )
        {
            yield return null;
        }
        if ( data.level.cleared )
        {
            data.user.ClearLevel();
            player.ClearLevel();
            data.level.enemy.ClearLevel();
            data.game.system.OnLevelEnd();
            data.level.ui.ClearLevel();
        }
        else if ( data.level.failed )
        {
            data.user.FailLevel();
            player.FailLevel();
            data.level.enemy.FailLevel();
            data.game.system.OnLevelFail();
            data.level.ui.FailLevel();
        }
        else
        {
            // A retry: the same level starts again at once.
            yield break;
        }
        // The banner is waited out, then an interstitial is offered when AdData allows one.
        while ( data.level.ui.clearLevel.shown || data.level.ui.failLevel.shown )
        {
            yield return null;
        }
        if ( data.level.cleared )
        {
            data.level.ui.rewardSkill.ClearLevel( data );
            // The next level starts once the reward window is closed.
            while ( data.level.ui.rewardSkill.opened )
            {
                yield return null;
            }
        }
        if ( data.game.ad.IsShowInterstitial( data ) )
        {
            yield return data.game.system.CoShowInterstitial();
            data.game.ad.OnInterstitialAdEnd( data );
        }
    }


    /// <summary>
    /// A character is down when its hp is used up or it was killed.
    /// </summary>
    private static bool IsDown( Character character )
    {
        return character.hp <= 0f || character.killed;
    }


    /// <summary>
    /// Driven by the level's own loop with the shared Data rather than Unity's Update, so the order
    /// of steps each frame stays fixed.
    /// </summary>
    public void ManualUpdate( Data data )
    {
        PlayPlayerSkill( data );
        player.ManualUpdate( data );
        data.level.enemy.ManualUpdate( data );
        if ( data.IsPlaying() == false )
        {
            return;
        }
        // The enemy's skill once its timer has run out, then the hits that landed since last frame.
        SkillTrigger skillTrigger = data.level.enemy.GetSkill( data );
        if ( skillTrigger != null )
        {
            PlayEnemySkill( data, skillTrigger );
        }
        data.level.playerAttacks.ForEach( attack => DamageEnemy( data, attack ) );
        data.level.playerAttacks.Clear();
        data.level.enemyAttacks.ForEach( attack => DamagePlayer( data, attack ) );
        data.level.enemyAttacks.Clear();
        // Enemy down: the next of the level's enemies comes on, after the last one the level is
        // cleared. Player down: the level is failed.
        if ( IsDown( data.level.enemy ) )
        {
            if ( data.level.enemyIndex + 1 < enemies.Length )
            {
                data.level.enemyIndex++;
                data.level.enemy = enemies[data.level.enemyIndex];
                data.level.enemy.Spawn( data );
                return;
            }
            data.level.cleared = true;
        }
        else if ( IsDown( player ) )
        {
            data.level.failed = true;
        }
    }


    private void PlayPlayerSkill( Data data )
    {
        if ( data.IsPlaying() == false )
        {
            return;
        }
        if ( data.input.justPointerDown )
        {
            player.JustPointerDown( data );
        }
        if ( data.input.pointerDown )
        {
            player.PointerDown( data );
        }
        if ( data.input.justPointerUp == false )
        {
            return;
        }
        // The stroke is scored against every skill of the player, for the bone its button was on;
        // the best one plays, none when no shape matches.
        PlayerSkillUi skillUi = data.level.justPointerDownPlayerSkillUi;
        BoneType boneType = skillUi != null ? skillUi.boneType : BoneType.None;
        player.JustPointerUp( data );
        SkillData skill = null;
        foreach ( SkillData skillData in player.skillData[AttackType.TWO_STEP] )
        {
            if ( skillData.Score( data.level.worldResampleInputs, boneType ) > ( skill?.score ?? 0f ) )
            {
                skill = skillData;
            }
        }
        if ( skill == null )
        {
            return;
        }
        data.level.ui.skillName.SetSkill( skill.skillMaster );
        data.level.ui.tutorial.EndTutorial( data );
        player.StartCoroutine( player.CoPlaySkill( data, skill ) );
    }


    /// <summary>
    /// The trigger selects which enemy skills fire.
    /// </summary>
    private void PlayEnemySkill( Data data, SkillTrigger skillTrigger )
    {
        data.level.enemy.coSkill.Run( data.level.enemy.CoPlaySkill( data, skillTrigger ) );
    }


    /// <summary>
    /// The enemy's hit: hp goes down to no less than zero (at zero ManualUpdate fails the level),
    /// the number pops up and the player reels.
    /// </summary>
    private void DamagePlayer( Data data, AttackData attack )
    {
        player.hp = Mathf.Max( 0f, player.hp - attack.damage );
        data.level.ui.hit.Play( data, attack );
        // The reaction starts on the frame of the hit.
        player.coDamege.Run( CoDamagePlayer( data, attack ) );
        player.coDamege.MoveNext();
    }


    private IEnumerator CoDamagePlayer( Data data, AttackData attack )
    {
        // The knockback's first step sees whether the player was stunned before this hit.
        player.coDamageMotion.Run( SkillCharacterUtil.CoDamageMotion( player, attack ) );
        player.coDamageMotion.MoveNext();
        player.OnBeginDamage( data );
        yield return ManualCoroutine.CoWait( 0.5f );
        player.OnEndDamage( data );
    }


    /// <summary>
    /// The player's hit: hp goes down to no less than zero (at zero ManualUpdate clears the level),
    /// the number pops up, the enemy reels and the hit's physics damage follows.
    /// </summary>
    private void DamageEnemy( Data data, AttackData attack )
    {
        Enemy enemy = (Enemy)attack.toCharacter;
        enemy.hp = Mathf.Max( 0f, enemy.hp - attack.damage );
        data.level.ui.hit.Play( data, attack );
        enemy.coDamege.Run( enemy.CoDamage( data, attack ) );
        enemy.coDamege.MoveNext();
        player.StartCoroutine( player.CoDamage( data, attack ) );
    }


    /// <summary>
    /// Called from outside with the same Data as ManualUpdate, keeping physics steps in step with
    /// the level state.
    /// </summary>
    public void ManualFixedUpdate( Data data )
    {
        player.ManualFixedUpdate( data );
        data.level.enemy.ManualFixedUpdate( data );
    }


    public void ManualLateUpdate( Data data )
    {
        player.ManualLateUpdate( data );
        data.level.enemy.ManualLateUpdate( data );
    }
}
