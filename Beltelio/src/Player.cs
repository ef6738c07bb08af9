/*
 * The player character sets up its stats and a random number of skill buttons for a level, and
 * sends pointer presses and releases to those buttons. It runs the drawn skill, then resets and
 * reapplies joint torque for each bone from the attack master rows. CoDamage turns the speed of a
 * hitting body into repeated damage and hit effects on the enemy. StartLevel must run first,
 * because the pointer, update and skill methods read skillUis and data.playerSkill. ClearLevel and
 * FailLevel stop every running coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Player : Character {
	[NonSerialized]
	public PlayerSkillUi[] skillUis;

	[NonSerialized]
	public int skillCount = default;

	[SerializeField]
	[Header("For Developer")]
	public string[] debugSkillNames = default;

	[NonSerialized]
	public int debugSkillNameIndex = default;

	private UserData _userData = default;

	/// <summary>
	/// Fixed at 1000 whatever the level or growth rows.
	/// </summary>
	public override float attackDamage {
		get {
			return 1000f;
		}
	}

	public void StartLevel(Data data) {
		_userData = data.user;

		// Hp and attack from the rows of the last steps bought, the rows below the growth levels.
		StartLevel(data,
			MasterData.playerHps.Last(a => a.level < data.user.playerHpLevel).value,
			MasterData.playerAttacks.Last(a => a.level < data.user.playerAttackLevel).value,
			true);

		// The integer Random.Range excludes its maximum, so a level gets 2 to 5 buttons.
		skillUis = new PlayerSkillUi[UnityEngine.Random.Range(2, 6)];
		skillCount = skillUis.Length;

		for (int i = 0; i < skillUis.Length; i++) {
			// Each button is a new instance under the shared skill UI parent, and OnDestroy
			// removes it again.
			var newSkillUi = Instantiate(NormalPrefabWorld.instance.playerSkillUi, NormalPrefabWorld.instance.playerSkillUis.transform);
			skillUis[i] = newSkillUi;

			newSkillUi.StartLevel(data);
		}

		// What the skills read: its facing, its attack trigger and the skills it can draw.
		direction = data.level.enemy.transform.position.x > transform.position.x ? 1 : -1;
		// Every call adds one more trigger, with isTrigger set.
		attackTriggers.Add(new AttackTrigger { isTrigger = true });
		// Every skill master becomes a SkillData bound to this player and is filed under TWO_STEP.
		skillData[AttackType.TWO_STEP] = SkillMasterData.GetAllSkillMaster().Select(a => SkillMasterData.GetSkillData(a.skillName, this)).ToList();

		// The skills the player carries drive its joints after each drawn skill (CoPlaySkill).
		data.playerSkill = GetComponentsInChildren<PlayerSkill>().ToList();
		data.playerSkill.ForEach(a => a.StartLevel());
	}

	/// <summary>
	/// Goes to the first button not yet held, so repeated presses take the buttons in array order.
	/// When every button is held, nothing happens.
	/// </summary>
	public void JustPointerDown(Data data) {
		skillUis.FirstOrDefault(a => a.pointerDown == false)?.JustPointerDown(data);
	}

	public void PointerDown(Data data) {
		// The stroke drawn so far, evenly spaced, is what a skill will follow.
		skillWorldInputs = data.level.worldResampleInputs;
	}

	/// <summary>
	/// Releases only the first held button, in array order.
	/// </summary>
	public void JustPointerUp(Data data) {
		skillUis.FirstOrDefault(a => a.pointerDown)?.JustPointerUp(data);
	}

	/// <summary>
	/// First throws when no button has the trigger's bone type. Setting target makes that button
	/// follow the trigger's opener instead of its bone.
	/// </summary>
	public void SetSkillWorldInput(SkillTrigger skillTrigger) {
		var playerSkillUi = skillUis.First(a => a.boneType == skillTrigger.boneType);
		playerSkillUi.target = skillTrigger.openerTransform;
	}

	/// <summary>
	/// Ends at once unless some button is held. For each bone type it takes the first attack row
	/// that passes IsAttackMasterCharged, resets that bone to base torque and applies the row.
	/// First throws if no row of a group passes. It then waits 1.5 seconds.
	/// </summary>
	public IEnumerator CoPlaySkill(Data data) {
		var skillUiCount = skillUis.Count(a => a.pointerDown);

		if (skillUiCount == 0) {
			yield break;
		}

		var allPlayerAttackMasters = MasterData.playerAttacks;

		foreach (var playerAttackMasters in allPlayerAttackMasters.GroupBy(a => a.boneType)) {
			var playerAttackMaster = playerAttackMasters.First(a => IsAttackMasterCharged(data, a));

			data.playerBuff.ResetToBaseTorque(playerAttackMaster.boneType);
			playerAttackMaster.ApplyTorque(data);
		}

		yield return new WaitForSeconds(1.5f);
	}

	public IEnumerator CoPlaySkill(Data data, SkillData skillData) {
		// The drawn skill's command runs first, on a copy of the stroke, as the next stroke clears it.
		OnBeginSKill(data, skillData);
		yield return skillData.command.CoExecute(new List<Vector3>(data.level.worldResampleInputs));
		// A projectile's hit lands where it touches (OnDamaged); a skill without one hits at its end.
		if (skillData.command is not (FireballCommand or EruptionCommand)) {
			Attack(data, data.level.enemy);
		}
		OnEndSkill(data);

		// With no carried skills there is no retuning and no closing wait.
		if (data.playerSkill.Any() == false) {
			yield break;
		}

		var allPlayerAttackMasters = MasterData.playerAttacks;

		// Bones are handled in enum order. Each carried skill applies the first row of its bone
		// that is not above full, so two skills on one bone apply it twice.
		foreach (var playerSkill in data.playerSkill.OrderBy(a => a.boneType)) {
			var playerAttackMasters = allPlayerAttackMasters.Where(a => a.boneType == playerSkill.boneType);
			var playerAttackMaster = playerAttackMasters.First(a => IsAttackMasterBelowFull(data, a));

			data.playerBuff.ResetToBaseTorque(playerAttackMaster.boneType);
			playerAttackMaster.ApplyTorque(data);
		}

		yield return new WaitForSeconds(0.15f);
	}

	public IEnumerator CoPlaySkillPreview(Data data, SkillTrigger skillTrigger) {
		// Takes the first row for the bone with no charge check, as a preview.
		var playerAttackMaster = MasterData.playerAttacks.Where(a => a.boneType == skillTrigger.boneType).First();

		data.playerBuff.ResetToBaseTorque(playerAttackMaster.boneType);
		playerAttackMaster.ApplyTorque(data);
		
		yield return new WaitForSeconds(0.15f);
	}

	/// <summary>
	/// Each pass of the loop adds one to i in the header and one more below, and adds further
	/// counts on skipped passes and after a hit. So 80 is a budget of counts, not of frames. Every
	/// pass waits one frame and one physics step before it reads the body. The coroutine stops at
	/// once when the level is cleared or failed.
	/// </summary>
	public IEnumerator CoDamage(Data data, AttackData attack) {
		var rigidbody = attack.toHit;
		var enemy = (Enemy)attack.toCharacter;

		for (var i = 0; i < 80; i += 1) {
			if (data.level.cleared || data.level.failed) {
				yield break;
			}

			i += 1;
			yield return null;
			yield return new WaitForFixedUpdate();

			// A pass with no play, no attack, no body, an unreachable attack or an inactive body
			// costs one more count and deals nothing.
			if (data.IsPlaying() == false ||
			    attack == null || rigidbody == null ||
			    attack.isReachable == false ||
			    rigidbody.gameObject.activeInHierarchy == false) {
				i += 1;
				yield return null;
				continue;
			}

			var rigidbodyVelocity = rigidbody.velocity.magnitude;
			var physicsDamage = 0f;

			// Bodies with these names deal 0.1 while their point lies in the enemy humanoid layer.
			// Otherwise they deal speed divided by 25, capped at 0.07; for example, speed 1 gives
			// 0.04.
			if (rigidbody.gameObject.name.Contains("Enemy") ||
			    rigidbody.gameObject.name.Contains("Destructible") ||
			    rigidbody.gameObject.name.Contains("ThrowableObject")) {
				physicsDamage = Physics2D.OverlapPoint(rigidbody.position, 1 << LayerData.enemyHumanoid) ?
					0.1f :
					Mathf.Min(0.07f, rigidbodyVelocity / 25f);
			} else {
				var rpd = RigidbodyPhysicsData.instance;

				rigidbodyVelocity = Mathf.Max(rigidbodyVelocity, rigidbody.velocity.magnitude);

				// Speed bands, each lower bound inclusive: speed 22 gives 0.04, speed 8 gives
				// 0.01, and anything below 8 gives 0.001.
				physicsDamage = rigidbodyVelocity switch {
					_ when rigidbodyVelocity >= 50f => 0.15f,
					_ when rigidbodyVelocity >= 30f => 0.10f,
					_ when rigidbodyVelocity >= 25f => 0.07f,
					_ when rigidbodyVelocity >= 20f => 0.04f,
					_ when rigidbodyVelocity >= 16f => 0.03f,
					_ when rigidbodyVelocity >= 12f => 0.02f,
					_ when rigidbodyVelocity >= 8f => 0.01f,
					_ => 0.001f,
				};

				var mobMode = data.gameStatus.modes.Contains("mob");
				var plusMode = data.gameStatus.modes.Contains("plus");

				// In mob or plus modes the band damage is kept only when the body is in a list
				// that matches the current mode, cannon flag or led flag, and is otherwise zero.
				// Name scaling applies only outside these modes.
				if (mobMode || plusMode) {
					var cannonMode = data.gameStatus.modes.Contains("cannon");

					switch (true) {
						case var _ when (mobMode && !plusMode) && ContainsRigidbody(rpd.mobRigidbodyPhysicsDatas, rigidbody):
						case var _ when (plusMode && !mobMode) && ContainsRigidbody(rpd.plusRigidbodyPhysicsDatas, rigidbody):
						case var _ when (mobMode && !plusMode && data.gameStatus.isLed) && ContainsRigidbody(rpd.mobLedRigidbodyPhysicsDatas, rigidbody):
						case var _ when (plusMode && !mobMode && data.gameStatus.isLed) && ContainsRigidbody(rpd.plusLedRigidbodyPhysicsDatas, rigidbody):
						case var _ when cannonMode && ContainsRigidbody(rpd.cannonRigidbodyPhysicsDatas, rigidbody):
						case var _ when data.gameStatus.isLed && ContainsRigidbody(rpd.ledRigidbodyPhysicsDatas, rigidbody):
							break;
						default:
							physicsDamage = 0;
							break;
					}
				} else {
					// The first matching name wins, so a name holding both Boss and Heavy scales
					// by 3.
					physicsDamage *= rigidbody.gameObject.name switch {
						_ when rigidbody.gameObject.name.Contains("Boss") => 3.0f,
						_ when rigidbody.gameObject.name.Contains("Heavy") => 0.4f,
						_ when rigidbody.gameObject.name.Contains("Bullet") => 0.2f,
						_ => 1.0f,
					};
				}
			}

			var modePercent = 1f;

			// AppendModeIfFaster and the mode checks below work on a copy of the mode array.
			var modes = (string[])data.gameStatus.modes.Clone();

			data.gameStatus.AppendModeIfFaster(modes);

			// "fast" is checked first, so it wins when both modes are present.
			if (modes.Contains("fast")) {
				modePercent *= 1.5f;
			} else if (modes.Contains("faster")) {
				modePercent *= 1.75f;
			}

			// Damage is multiplied by 2 with no speed mode, by 2.5 for fast and by 2.75 for
			// faster; for example, 0.04 becomes 0.1 with fast.
			physicsDamage *= 1f + 1f * modePercent;

			// With a 15% chance, a pass above 0.05 deals nothing and uses up 0 to 6 more counts.
			if (UnityEngine.Random.value < 0.15 && physicsDamage > 0.05f) {
				i += UnityEngine.Random.Range(0, 7);
				yield return null;
				continue;
			}

			// A floor of 0.0004 for model K006 and 0.001 otherwise; the result is then multiplied
			// by 10.
			physicsDamage = enemy.modelName == "K006" ?
				Mathf.Max(0.0004f, physicsDamage) :
				Mathf.Max(0.001f, physicsDamage);

			physicsDamage *= 10;

			// A negative priority on the current actor cancels the damage.
			if (Model.ActorMove.currentActorOrThis.priority < 0) {
				physicsDamage = 0f;
			}

			// These override everything above, in this order, so an overlap attack always deals
			// 0.1 even when physicsDeal is set.
			if (attack.physicsDeal.HasValue) {
				physicsDamage = attack.physicsDeal.Value;
			}

			if (attack is AttackOverlapData) {
				physicsDamage = 0.1f;
			}

			// Runs only when knockback is above 1. At each k the damage is kept when it is below
			// DamageFibonacci(k - 1). Otherwise it becomes DamageFibonacci(k - 1) when that value
			// is 1, and DamageFibonacci(k - 2) when it is not.
			for (var k = 1; k < Damage.knockback; k++) {
				physicsDamage = Damage.DamageFibonacci(k - 1) switch {
					var damageFibonacci when physicsDamage < damageFibonacci => physicsDamage,
					var damageFibonacci => Damage.DamageFibonacci(k - (damageFibonacci == 1 ? 1 : 2)),
				};
			}

			enemy.Damage(data, new(data, physicsDamage));

			if (data.IsPlaying()) {
				// The hit stop gets the body's speed and starts only while the game is still
				// playing.
				enemy.StartCoroutine(enemy.CoHitStop(data, rigidbodyVelocity));
			}

			// The random wait of 26 to 55 counts above speed 80, or 36 to 55 otherwise, survives
			// only from speed 50 up. Slower hits get fixed waits; for example, speed 30 adds 16
			// counts and speed 5 adds none.
			var rigidbodyPlayerWaitTime = UnityEngine.Random.Range(rigidbodyVelocity > 80f ? 26 : 36, 56);

			if (rigidbodyVelocity < 8) {
				rigidbodyPlayerWaitTime = 0;
			} else if (rigidbodyVelocity < 12) {
				rigidbodyPlayerWaitTime = 4;
			} else if (rigidbodyVelocity < 20) {
				rigidbodyPlayerWaitTime = 8;
			} else if (rigidbodyVelocity < 50) {
				rigidbodyPlayerWaitTime = 16;
			}

			i += rigidbodyPlayerWaitTime;
			yield return null;

			// Explosion splashes while playing, plain splashes otherwise.
			var splashes = data.IsPlaying() ?
				NormalPrefabWorld.instance.explodeVfxSplashes :
				NormalPrefabWorld.instance.splashVfxSplashes;

			// A speed mode always picks the first splash. Otherwise a random value chooses
			// splash-25 75% of the time, the next three names 5% each and the first splash for the
			// last 10%. A missing name falls back to the first splash.
			var splash = UnityEngine.Random.value switch {
				_ when modePercent > 1f => splashes.First(),
				var value when value < 0.75f => splashes.FirstOrDefault(a => a.name == "splash-25") ?? splashes.First(),
				var value when value < 0.80f => splashes.FirstOrDefault(a => a.name == "splash-35") ?? splashes.First(),
				var value when value < 0.85f => splashes.FirstOrDefault(a => a.name == "splash-45") ?? splashes.First(),
				var value when value < 0.90f => splashes.FirstOrDefault(a => a.name == "splash-49") ?? splashes.First(),
				_ => splashes.First(),
			};

			// Six independent draws must each exceed 0.666, which happens on about 0.14% of
			// passes.
			if (modes.Contains(":Power") &&
			    UnityEngine.Random.value > 0.666f &&
			    UnityEngine.Random.value > 0.666f &&
			    UnityEngine.Random.value > 0.666f &&
			    UnityEngine.Random.value > 0.666f &&
			    UnityEngine.Random.value > 0.666f &&
			    UnityEngine.Random.value > 0.666f) {
				var powerExplosionParticle = Instantiate(NormalPrefabWorld.instance.powerExplosionParticle);
				powerExplosionParticle.transform.localScale = Vector3.one;
				powerExplosionParticle.gameObject.SetActive(true);
				powerExplosionParticle.position = rigidbody.position - new Vector3(0f, 0.1f, 0f);
			}

			// A splash appears on 40% of passes and is parented to the enemy.
			if (UnityEngine.Random.value > 0.6f) {
				var vfxSplash = Instantiate(splash, enemy.transform);
				vfxSplash.gameObject.SetActive(true);
				vfxSplash.position = rigidbody.position - new Vector3(0f, 0.1f, 0f);
			}

			if (enemy.modelName == "K008") {
				Debug.LogWarning($"damage - k008! {rigidbody.gameObject.name}");
			}

			// The first matching name wins, so a name holding both Bullet and Boss gets the
			// lightning effect.
			var attackEffect = rigidbody.gameObject.name switch {
				_ when rigidbody.gameObject.name.Contains("Bullet") => NormalPrefabWorld.instance.attackEffectLightning,
				_ when rigidbody.gameObject.name.Contains("Boss") => NormalPrefabWorld.instance.attackEffectStar,
				_ when rigidbody.gameObject.name.Contains("JumpingMonster") => NormalPrefabWorld.instance.attackEffectMonster,
				_ when rigidbody.gameObject.name.Contains("k008Rigidbody") => NormalPrefabWorld.instance.attackEffectFire,
				_ => null,
			};

			if (attackEffect != null) {
				var attackEffectInstance = Instantiate(attackEffect);
				attackEffectInstance.gameObject.SetActive(true);
				attackEffectInstance.position = rigidbody.position - new Vector3(0f, 0.1f, 0f);
			}

			if ((modes.Contains("Pump FX") || modes.Contains("Powershot") || modes.Contains(":Power"))) {
				// The gold star shows when this enemy, or the first enemy in the level's list, is
				// at 1 hp.
				if (enemy.hp == 1 || data.level.enemies.FirstOrDefault()?.hp == 1) {
					var goldStarParticle = Instantiate(NormalPrefabWorld.instance.goldStarParticle);
					goldStarParticle.gameObject.SetActive(true);
					goldStarParticle.position = rigidbody.position - new Vector3(0f, 0.1f, 0f);
				}

				var explosionStarParticle = Instantiate(
					modes.Contains("Pump FX") ?
						NormalPrefabWorld.instance.pumpVfxStarParticle :
						NormalPrefabWorld.instance.explosionStarParticle);

				explosionStarParticle.transform.localScale = Vector3.one;
				explosionStarParticle.gameObject.SetActive(true);
				explosionStarParticle.position = rigidbody.position - new Vector3(0f, 0.1f, 0f);
			}

			if (enemy.modelName == "K008") {
				Debug.Log($"d? {enemy.coSkill} {enemy.attackCount}");
			}

			yield return null;
		}

		// Reached only when the budget runs out, not after an early stop. For each enemy index
		// from 1 upward, it starts a hit stop on the hit enemy with zero speed and that index.
		for (var i = 1; i < data.level.enemies.Length; i += 1) {
			enemy.StartCoroutine(enemy.CoHitStop(data, 0, i));
		}
	}

	public void ManualUpdate(Data data) {
		base.ManualUpdate(data);

		foreach (var skillUi in skillUis) {
			skillUi.ManualLateUpdate(data);
		}

		// Cancels the root's scale for the buttons: a root scaled to 2 gives the buttons a scale
		// of 0.5.
		NormalPrefabWorld.instance.playerSkillUis.skillUiScale = 1 / data.level.root.transform.localScale.x;
	}

	/// <summary>
	/// Turns toward the enemy; ratio 1 turns at once, smaller ratios part of the way.
	/// </summary>
	public void UpdateDirection(Data data, float ratio) {
		direction = data.level.enemy.transform.position.x > transform.position.x ? 1 : -1;
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0f, direction > 0 ? 0f : 180f, 0f), ratio);
	}

	public void ManualLateUpdate(Data data) {
		// A ratio of 0.1 on every late update turns the player 10% of the remaining angle per
		// call, so it eases toward the enemy.
		UpdateDirection(data, 0.1f);
		skillUis.ForEach(a => a.ManualLateUpdate(data));

		NormalPrefabWorld.instance.playerSkillUis.skillUiScale = 1 / data.level.root.transform.localScale.x;
	}

	/// <summary>
	/// The skill's hit on the enemy, dealt by the level.
	/// </summary>
	public void Attack(Data data, Enemy enemy) {
		data.playerWin.StartWin(enemy);
		data.level.playerAttacks.Add(CreateAttack(enemy));
	}

	/// <summary>
	/// A projectile of the enemy's skill touched the player: the enemy's hit lands now.
	/// </summary>
	private void OnDamaged(Damage damage) {
		var data = MainManager.instance.data;
		data.level.enemy.Attack(data);
	}

	/// <summary>
	/// The level is destroyed: the skill buttons its player made go with it.
	/// </summary>
	private void OnDestroy() {
		// The null check covers a player destroyed before StartLevel made any buttons.
		skillUis?.ForEach(a => Destroy(a.gameObject));
	}

	/// <summary>
	/// The enemy is down: no more skills.
	/// </summary>
	public void ClearLevel() {
		StopAllCoroutines();
		humanoid.SetBool(AnimatorParameters.Status.BOOL_ATTACK, false);
	}

	/// <summary>
	/// Beaten: the body goes limp and its skin blinks.
	/// </summary>
	public void FailLevel() {
		// The coroutines stop before the spring drops to zero, so no running skill can tighten the
		// joints again.
		killed = true;
		StopAllCoroutines();
		activeRagdoll.SetRotationSpring(0f);
		coDamageMaterial.Run(SkillCharacterUtil.CoKilled(this));
	}

	/// <summary>
	/// True when the body is one of the listed bodies.
	/// </summary>
	private bool ContainsRigidbody(List<Rigidbody> rigidbodies, Rigidbody rigidbody) {
		return rigidbodies.Contains(rigidbody);
	}

	private bool IsAttackMasterCharged(Data data, PlayerAttackMaster playerAttackMaster) {
		// Only the first PlayerHpMaster row counts. When there is no row, the lower threshold
		// applies.
		var playerHpMaster = MasterData.playerHps.OfType<PlayerHpMaster>().FirstOrDefault();

		if (playerHpMaster?.postDisabled ?? false) {
			// postDisabled raises the bar from 0.05 to 0.15; for example, a charge of 0.1 passes
			// normally but fails here.
			return playerAttackMaster.currentNormalized >= 0.15f;
		}

		return playerAttackMaster.currentNormalized >= 0.05f;
	}

	private bool IsAttackMasterBelowFull(Data data, PlayerAttackMaster playerAttackMaster) {
		var playerHpMaster = MasterData.playerHps.OfType<PlayerHpMaster>().FirstOrDefault();

		// postDisabled lowers the cap from 0.95 to 0.85, so a charge of 0.9 passes normally but
		// fails here.
		if (playerHpMaster?.postDisabled ?? false) {
			return playerAttackMaster.currentNormalized <= 0.85f;
		}

		return playerAttackMaster.currentNormalized <= 0.95f;
	}
}
