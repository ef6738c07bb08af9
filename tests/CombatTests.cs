using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : EngineTest
{
    private static Data StartFirstLevel()
    {
        Scene.Build();
        PlayerLoop.RunFrames(60);
        return MainManager.instance.data;
    }

    [Fact]
    public void APlayersAttackLowersTheEnemysHpAndItsBarAndPopsUpTheHit()
    {
        var data = StartFirstLevel();
        var enemy = data.level.enemy;
        Assert.Equal(MasterData.enemyLevels[0].hp, enemy.hp);

        data.level.player.Attack(data, enemy);
        PlayerLoop.RunFrames(1);

        var damage = MasterData.playerAttacks[0].value;
        Assert.Equal(MasterData.enemyLevels[0].hp - damage, enemy.hp);
        Assert.Equal(1, enemy.damageCount);
        var hit = Object.FindObjectsOfType<LevelUiHitItem>().Single(a => a.isActiveAndEnabled);
        Assert.Equal(Mathf.RoundToInt(damage).ToString(), hit.GetComponentInChildren<Text>().text);

        // It is pushed back, away from the player, and floats 0.2 s after the hit.
        Assert.All(enemy.activeRagdoll.ragdollJoints, a => Assert.Equal(50f, a.rigidbody.velocity.x));
        // Its skin flashes the damage material for 0.08 s from the next frame on.
        var skin = enemy.GetComponentInChildren<SkinnedMeshRenderer>();
        PlayerLoop.RunFrames(1);
        Assert.Same(Config.Instance.damageMat, skin.sharedMaterial);
        PlayerLoop.RunFrames(4);
        Assert.Same(Config.Instance.damageMat, skin.sharedMaterial);
        PlayerLoop.RunFrames(1);
        Assert.Same(Config.Instance.originalMat, skin.sharedMaterial);
        PlayerLoop.RunFrames(4);
        Assert.False(enemy.isFloating);
        PlayerLoop.RunFrames(3);
        Assert.True(enemy.isFloating);

        // The front bar shows the new hp at once, the one behind has drained to it a moment after
        // the hit's physics damage (Player.CoDamage) has stopped.
        PlayerLoop.RunFrames(200);
        var bars = enemy.ui.hp.GetComponentsInChildren<Image>();
        Assert.Equal(enemy.hp / enemy.maxHp, bars[1].fillAmount, 3);
        Assert.Equal(enemy.hp / enemy.maxHp, bars[2].fillAmount, 3);
    }

    [Fact]
    public void TheEnemysSkillTriggerIsChosenByItsDamageAndAttackCounts()
    {
        var rows = new[]
        {
            new EnemyAttackMaster { name = "CombatTest", skillTriggerNames = new[] { "Fireball" }, damageCount = 0, attackCount = 0, idleMinTime = 5f, idleMaxTime = 5f },
            new EnemyAttackMaster { name = "CombatTest", skillTriggerNames = new[] { "Eruption" }, damageCount = 2, attackCount = 1, idleMinTime = 1f, idleMaxTime = 1f },
            new EnemyAttackMaster { name = "Other", skillTriggerNames = new[] { "Fireball" } },
        };
        MasterData.enemySkillTriggers.AddRange(rows);
        try
        {
            var enemyLevel = new EnemyLevelMaster { skillTriggerName = "CombatTest" };
            // Before the counts of the later row are both reached, the first row of the name.
            Assert.Same(rows[0], enemyLevel.GetSkillTrigger(0, 0));
            Assert.Same(rows[0], enemyLevel.GetSkillTrigger(2, 0));
            Assert.Same(rows[0], enemyLevel.GetSkillTrigger(1, 5));
            Assert.Same(rows[1], enemyLevel.GetSkillTrigger(2, 1));
            Assert.Same(rows[1], enemyLevel.GetSkillTrigger(9, 9));
            Assert.Null(new EnemyLevelMaster { skillTriggerName = "None" }.GetSkillTrigger(0, 0));

            // In a level: two hits and one skill of its own move the enemy to the later row's
            // skill and idle timer.
            var data = StartFirstLevel();
            var enemy = data.level.enemy;
            enemy.StartLevel(data, new EnemyLevelMaster { hp = 1000f, attack = 10f, skillTriggerName = "CombatTest" });
            Assert.Equal(5f, enemy.skillTriggerTime);
            data.level.player.Attack(data, enemy);
            data.level.player.Attack(data, enemy);
            PlayerLoop.RunFrames(40);
            Assert.Equal(2, enemy.damageCount);
            enemy.skillTriggerTime = 0f;
            PlayerLoop.RunFrames(1);
            Assert.True(enemy.coSkill.IsRunning);
            PlayerLoop.RunFrames(60);
            Assert.Equal(1, enemy.attackCount);
            Assert.Same(rows[1], enemy.enemyAttackMaster);
            Assert.InRange(enemy.skillTriggerTime, 0.5f, 1f);
            // Its timer not yet run out, no skill; then one of the later row's.
            Assert.Null(enemy.GetSkill(data));
            enemy.skillTriggerTime = 0f;
            Assert.Equal("Eruption", enemy.GetSkill(data).name);
        }
        finally
        {
            rows.ToList().ForEach(a => MasterData.enemySkillTriggers.Remove(a));
        }
    }

    [Fact]
    public void DamageStopsAtZeroHpAndEndsTheLevel()
    {
        var data = StartFirstLevel();
        var original = Config.Instance.originalMat;
        var damaged = Config.Instance.damageMat;
        var skin = data.level.player.GetComponentInChildren<SkinnedMeshRenderer>();
        Assert.Same(original, skin.sharedMaterial);

        // The enemy's hit on a player with less hp left than its attack fails the level.
        data.level.player.hp = 30f;
        data.level.enemy.Attack(data);
        PlayerLoop.RunFrames(1);
        Assert.Equal(0f, data.level.player.hp);
        Assert.True(data.level.failed);

        // The beaten player's skin holds the damage material, then blinks: the tenth toggle and the
        // return to the original fall on one frame.
        PlayerLoop.RunFrames(10);
        Assert.Same(damaged, skin.sharedMaterial);
        var changes = 0;
        for (var i = 0; i < 45; i++)
        {
            var material = skin.sharedMaterial;
            PlayerLoop.RunFrame();
            changes += material == skin.sharedMaterial ? 0 : 1;
        }
        Assert.Equal(9, changes);
        Assert.Same(original, skin.sharedMaterial);

        // The level starts again; the player's hit on an enemy with little hp left clears it.
        PlayerLoop.RunFrames(240);
        Assert.True(data.IsPlaying());
        Assert.Equal(MasterData.playerHps[0].value, data.level.player.hp);
        data.level.enemy.hp = 30f;
        data.level.player.Attack(data, data.level.enemy);
        PlayerLoop.RunFrames(1);
        Assert.Equal(0f, data.level.enemy.hp);
        Assert.True(data.level.cleared);
    }

    [Fact]
    public void AfterADrawnSkillTheFirstAttackRowNotYetNearlyFullDrivesTheJoints()
    {
        var data = StartFirstLevel();
        var player = data.level.player;
        var rows = MasterData.playerAttacks;
        var joints = player.activeRagdoll.ragdollJoints;
        var spring = data.character.torque.spring;
        Assert.NotEmpty(data.playerSkill);
        // A joint whose bone has not turned since the start holds that pose.
        Assert.All(joints, a => Assert.Equal(1f, Mathf.Abs(a.joint.targetRotation.w), 3));
        rows[0].currentNormalized = 0.96f;
        rows[1].currentNormalized = 0.9f;
        rows[2].currentNormalized = 0.5f;
        try
        {
            // Up to 95% a row is below full: the 90% row drives the joints, its charge raising the spring.
            player.StartCoroutine(player.CoPlaySkill(data, player.skillData[AttackType.TWO_STEP][0]));
            PlayerLoop.RunFrames(30);
            Assert.All(joints, a => Assert.Equal(spring * 1.9f, a.joint.angularXDrive.positionSpring, 1));

            // With postDisabled on the hp row, full starts past 85%: the 50% row is taken.
            MasterData.playerHps[0].postDisabled = true;
            player.StartCoroutine(player.CoPlaySkill(data, player.skillData[AttackType.TWO_STEP][0]));
            PlayerLoop.RunFrames(30);
            Assert.All(joints, a => Assert.Equal(spring * 1.5f, a.joint.angularXDrive.positionSpring, 1));
            Assert.All(joints, a => Assert.Equal(data.character.torque.damper, a.joint.angularXDrive.positionDamper));
        }
        finally
        {
            rows.ForEach(a => a.currentNormalized = 0f);
            MasterData.playerHps[0].postDisabled = false;
        }
    }

    [Fact]
    public void TheEnemysSkillRunsTheCommandOfItsNameAndItsHitLandsOnce()
    {
        var data = StartFirstLevel();
        var enemy = data.level.enemy;
        var player = data.level.player;

        var hp = MasterData.playerHps[0].value;
        var attack = MasterData.enemyLevels[0].attack;
        var trigger = enemy.GetComponentsInChildren<SkillTrigger>().First(a => a.name == "Fireball");

        // The Fireball trigger launches a fireball from the enemy's hand; it stops where it meets the
        // player, and its hit lands on that frame.
        enemy.coSkill.Run(enemy.CoPlaySkill(data, trigger));
        PlayerLoop.RunFrames(10);
        var fireball = Object.FindObjectsOfType<Fireball>().Single(a => a.IsActive);
        while (fireball.IsActive)
        {
            Assert.Equal(hp, player.hp);
            PlayerLoop.RunFrame();
        }
        Assert.InRange(fireball.transform.position.x, player.transform.position.x, player.transform.position.x + 1f);
        Assert.Equal(hp - attack, player.hp);

        // The same fireball, launched again, hits once; one that meets no one deals nothing.
        enemy.coSkill.Run(enemy.CoPlaySkill(data, trigger));
        PlayerLoop.RunFrames(60);
        Assert.Equal(hp - 2 * attack, player.hp);
        player.transform.position += Vector3.up * 10f;
        enemy.coSkill.Run(enemy.CoPlaySkill(data, trigger));
        PlayerLoop.RunFrames(60);
        Assert.True(fireball.transform.position.x < player.transform.position.x - 1f);
        Assert.Equal(hp - 2 * attack, player.hp);
        Assert.Equal(2, enemy.attackCount);
    }

    [Fact]
    public void APlayersHitIsFollowedByItsPhysicsDamage()
    {
        var data = StartFirstLevel();
        var enemy = data.level.enemy;
        var hp = enemy.hp - MasterData.playerAttacks[0].value;

        data.level.player.Attack(data, enemy);
        PlayerLoop.RunFrames(1);
        Assert.Equal(hp, enemy.hp);
        // A body at rest takes the floor of the speed table, 0.01 a tick, for the ticks of the budget.
        PlayerLoop.RunFrames(200);
        Assert.InRange(enemy.hp, hp - 1f, hp - 0.1f);
    }
}
