using Il2CppDummyDll;
/// <summary>
/// One enemy strength row. It names its skill trigger by string instead of holding a reference to
/// it.
/// </summary>
[Token(Token = "0x2000045")]
public class EnemyLevelMaster
{
	[Token(Token = "0x4000162")]
	[FieldOffset(Offset = "0x10")]
	public int level;

	[Token(Token = "0x4000163")]
	[FieldOffset(Offset = "0x14")]
	public float hp;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000164")]
	public float attack;

	[Token(Token = "0x4000165")]
	[FieldOffset(Offset = "0x1C")]
	public int combo;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4000166")]
	public string skillTriggerName;

	[Token(Token = "0x600011A")]
	[Address(RVA = "0xC82050", Offset = "0xC82050", VA = "0xC82050")]
	public EnemyAttackMaster GetSkillTrigger(int damageCount, int attackCount)
	{
		// Of the triggers with this name, the last one whose counts have been reached is used;
		// before any is reached, the first one.
		EnemyAttackMaster skillTrigger = null;
		foreach (EnemyAttackMaster master in MasterData.enemySkillTriggers)
		{
			if (master.name != skillTriggerName)
			{
				continue;
			}
			if (skillTrigger == null || (master.damageCount <= damageCount && master.attackCount <= attackCount))
			{
				skillTrigger = master;
			}
		}
		return skillTrigger;
	}
}
