/*
 * One row of the player HP upgrade table, holding the level, the coin price and the HP value.
 * MasterData adds the rows through its PlayerHp helper.
 */
using Il2CppDummyDll;
[Token(Token = "0x2000044")]
public class PlayerHpMaster : IPlayerParameterMaster
{
	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x400015F")]
	public int level;

	[FieldOffset(Offset = "0x14")]
	[Token(Token = "0x4000160")]
	public int coin;

	[Token(Token = "0x4000161")]
	[FieldOffset(Offset = "0x18")]
	public float value;

	/// <summary>
	/// Read by Player: raises the charge a skill needs from 5% to 15%.
	/// </summary>
	public bool postDisabled;

	/// <summary>
	/// Level, Coin and Value are read-only views of the fields for code that reads HP and attack
	/// rows alike through IPlayerParameterMaster.
	/// </summary>
	[Token(Token = "0x17000024")]
	public int Level
	{
		[Address(RVA = "0xC978B4", Offset = "0xC978B4", VA = "0xC978B4", Slot = "4")]
		[Token(Token = "0x6000116")]
		get
		{
			return level;
		}
	}

	[Token(Token = "0x17000025")]
	public int Coin
	{
		[Token(Token = "0x6000117")]
		[Address(RVA = "0xC978BC", Offset = "0xC978BC", VA = "0xC978BC", Slot = "5")]
		get
		{
			return coin;
		}
	}

	[Token(Token = "0x17000026")]
	public float Value
	{
		[Address(RVA = "0xC978C4", Offset = "0xC978C4", VA = "0xC978C4", Slot = "6")]
		[Token(Token = "0x6000118")]
		get
		{
			return value;
		}
	}
}
