using System.Collections.Generic;
using System.Linq;
using Il2CppDummyDll;
/// <summary>
/// Static master tables shared by the whole game. They are filled by the static constructor and by
/// Load, so they live for the entire process.
/// </summary>
[Token(Token = "0x2000041")]
public static class MasterData
{
	[Token(Token = "0x4000156")]
	[FieldOffset(Offset = "0x0")]
	public static List<SkillMaster> skills;

	[Token(Token = "0x4000157")]
	[FieldOffset(Offset = "0x8")]
	public static List<string> rewards;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000158")]
	public static List<PlayerAttackMaster> playerAttacks;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000159")]
	public static List<PlayerHpMaster> playerHps;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x400015A")]
	public static List<EnemyLevelMaster> enemyLevels;

	[Token(Token = "0x400015B")]
	[FieldOffset(Offset = "0x28")]
	public static List<EnemyAttackMaster> enemySkillTriggers;

	[Address(RVA = "0xCB403C", Offset = "0xCB403C", VA = "0xCB403C")]
	[Token(Token = "0x6000109")]
	public static void Load(Data data)
	{
		// The skill table comes from the skill master asset; the rows of the static constructor stay.
		skills = SkillMasterData.GetAllSkillMaster().ToList();
	}

	[Token(Token = "0x600010A")]
	[Address(RVA = "0xCB5C9C", Offset = "0xCB5C9C", VA = "0xCB5C9C")]
	private static void PlayerAttack(int level, double attack, int coin)
	{
		playerAttacks.Add(new PlayerAttackMaster { level = level, coin = coin, value = (float)attack });
	}

	[Token(Token = "0x600010B")]
	[Address(RVA = "0xCB5BBC", Offset = "0xCB5BBC", VA = "0xCB5BBC")]
	private static void PlayerHp(int level = 0, double hp = 0, int coin = 0)
	{
		playerHps.Add(new PlayerHpMaster { level = level, coin = coin, value = (float)hp });
	}

	[Token(Token = "0x600010C")]
	[Address(RVA = "0xCB5D7C", Offset = "0xCB5D7C", VA = "0xCB5D7C")]
	private static void EnemyLevel(int level, double hp, double attack, int combo, string skillTriggerName)
	{
		enemyLevels.Add(new EnemyLevelMaster { level = level, hp = (float)hp, attack = (float)attack, combo = combo, skillTriggerName = skillTriggerName });
	}

	[Token(Token = "0x600010D")]
	[Address(RVA = "0xCB5E84", Offset = "0xCB5E84", VA = "0xCB5E84")]
	private static void EnemySkillTrigger(string name, string skills, int damageCount, int attackCount, double idleMin, double idleMax, double damageMin, double damageMax)
	{
		// skills is one string of comma separated skill names.
		enemySkillTriggers.Add(new EnemyAttackMaster
		{
			name = name,
			skillTriggerNames = skills.Split(','),
			damageCount = damageCount,
			attackCount = attackCount,
			idleMinTime = (float)idleMin,
			idleMaxTime = (float)idleMax,
			damageMinTime = (float)damageMin,
			damageMaxTime = (float)damageMax,
		});
	}

	[Address(RVA = "0xCB6010", Offset = "0xCB6010", VA = "0xCB6010")]
	[Token(Token = "0x600010E")]
	static MasterData()
	{
		skills = new List<SkillMaster>();
		rewards = new List<string>();
		playerAttacks = new List<PlayerAttackMaster>();
		playerHps = new List<PlayerHpMaster>();
		enemyLevels = new List<EnemyLevelMaster>();
		enemySkillTriggers = new List<EnemyAttackMaster>();
		// The skills the clears work toward, one after another (UiRewardSkill).
		rewards.Add("Eruption");
		rewards.Add("Fireball");
		// The row of a level holds the coins of the step from that level and the value it raises
		// to; the row of level -1 holds the value before any step; past the last row the upgrade
		// is at MAX.
		PlayerHp(-1, 1000, 0);
		PlayerHp(0, 1150, 100);
		PlayerHp(1, 1300, 200);
		PlayerHp(2, 1500, 300);
		PlayerHp(3, 1700, 400);
		PlayerAttack(-1, 100, 0);
		PlayerAttack(0, 115, 100);
		PlayerAttack(1, 130, 200);
		PlayerAttack(2, 150, 300);
		PlayerAttack(3, 170, 400);
		EnemyLevel(0, 1000, 100, 1, "Normal");
		EnemyLevel(1, 2000, 150, 2, "Normal");
		EnemyLevel(2, 3000, 200, 3, "Strong");
		EnemySkillTrigger("Normal", "Fireball", 0, 0, 2, 4, 1, 2);
		EnemySkillTrigger("Normal", "Fireball,Eruption", 3, 2, 1.5, 3, 1, 2);
		EnemySkillTrigger("Strong", "Fireball,Eruption", 0, 0, 1.5, 3, 0.5, 1.5);
	}
}
