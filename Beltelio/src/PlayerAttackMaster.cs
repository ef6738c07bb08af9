using Il2CppDummyDll;
/// <summary>
/// One row of the attack upgrade table. Its Level, Coin and Value properties belong to
/// IPlayerParameterMaster, so it can be handled the same way as PlayerHpMaster.
/// </summary>
[Token(Token = "0x2000043")]
public class PlayerAttackMaster : IPlayerParameterMaster
{
	[Token(Token = "0x400015C")]
	[FieldOffset(Offset = "0x10")]
	public int level;

	[FieldOffset(Offset = "0x14")]
	[Token(Token = "0x400015D")]
	public int coin;

	[Token(Token = "0x400015E")]
	[FieldOffset(Offset = "0x18")]
	public float value;

	/// <summary>
	/// Read by Player's skills: the bone this attack drives and how charged it is (0..1).
	/// </summary>
	public BoneType boneType;

	public float currentNormalized;

	/// <summary>
	/// Drives the bone's joints with the base spring raised by the charge: a full charge doubles it.
	/// </summary>
	public void ApplyTorque(Data data)
	{
		foreach (var joint in data.playerBuff.GetJoints(data, boneType))
		{
			joint.SetRotationSpring(data.character.torque.spring * (1f + currentNormalized));
		}
	}

	[Token(Token = "0x17000021")]
	public int Level
	{
		[Address(RVA = "0xC96E20", Offset = "0xC96E20", VA = "0xC96E20", Slot = "4")]
		[Token(Token = "0x6000112")]
		get
		{
			return level;
		}
	}

	[Token(Token = "0x17000022")]
	public int Coin
	{
		[Token(Token = "0x6000113")]
		[Address(RVA = "0xC96E28", Offset = "0xC96E28", VA = "0xC96E28", Slot = "5")]
		get
		{
			return coin;
		}
	}

	[Token(Token = "0x17000023")]
	public float Value
	{
		[Token(Token = "0x6000114")]
		[Address(RVA = "0xC96E30", Offset = "0xC96E30", VA = "0xC96E30", Slot = "6")]
		get
		{
			return value;
		}
	}
}
