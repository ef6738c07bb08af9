/*
 * Looks up Unity layer numbers by name once, in the static constructor, and keeps them in static
 * fields. They are layer numbers from LayerMask.NameToLayer, not bitmasks; a mask needs 1 <<
 * value.
 */
using UnityEngine;
using Il2CppDummyDll;
[Token(Token = "0x2000036")]
public static class LayerData
{
	[Token(Token = "0x400010A")]
	[FieldOffset(Offset = "0x0")]
	public static int ground;

	[FieldOffset(Offset = "0x4")]
	[Token(Token = "0x400010B")]
	public static int playerPuppet;

	[FieldOffset(Offset = "0x8")]
	[Token(Token = "0x400010C")]
	public static int enemyPuppet;

	[FieldOffset(Offset = "0xC")]
	[Token(Token = "0x400010D")]
	public static int playerHumanoid;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x400010E")]
	public static int enemyHumanoid;

	[Token(Token = "0x400010F")]
	[FieldOffset(Offset = "0x14")]
	public static int playerPuppetAttack;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000110")]
	public static int enemyPuppetAttack;

	[Address(RVA = "0xCA7100", Offset = "0xCA7100", VA = "0xCA7100")]
	[Token(Token = "0x60000FA")]
	static LayerData()
	{
		// NameToLayer gives -1 for a name not set up in the project's layer settings, so a
		// misspelt or removed layer shows up here as -1.
		ground = LayerMask.NameToLayer("Ground");
		playerPuppet = LayerMask.NameToLayer("PlayerPuppet");
		enemyPuppet = LayerMask.NameToLayer("EnemyPuppet");
		playerHumanoid = LayerMask.NameToLayer("PlayerHumanoid");
		enemyHumanoid = LayerMask.NameToLayer("EnemyHumanoid");
		playerPuppetAttack = LayerMask.NameToLayer("PlayerPuppetAttack");
		enemyPuppetAttack = LayerMask.NameToLayer("EnemyPuppetAttack");
	}
}
