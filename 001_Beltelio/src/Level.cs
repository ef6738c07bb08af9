using System;
using System.Collections;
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
        yield break;
    }


    /// <summary>
    /// Driven by the level's own loop with the shared Data rather than Unity's Update, so the order
    /// of steps each frame stays fixed.
    /// </summary>
    public void ManualUpdate( Data data )
    {
    }


    private void PlayPlayerSkill( Data data )
    {
    }


    /// <summary>
    /// The trigger selects which enemy skills fire.
    /// </summary>
    private void PlayEnemySkill( Data data, SkillTrigger skillTrigger )
    {
    }


    private void DamagePlayer( Data data, AttackData attack )
    {
    }


    private void DamageEnemy( Data data, AttackData attack )
    {
    }


    /// <summary>
    /// Called from outside with the same Data as ManualUpdate, keeping physics steps in step with
    /// the level state.
    /// </summary>
    public void ManualFixedUpdate( Data data )
    {
    }


    public void ManualLateUpdate( Data data )
    {
    }
}
