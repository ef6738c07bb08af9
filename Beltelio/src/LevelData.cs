/*
 * Holds the state of the level being played: input points, the player and enemies, scene parts,
 * attack lists, effects and coroutines. The constructor creates every collection once, and
 * StartLevel empties them in place rather than replacing them, so code holding one of these lists
 * keeps the same instance across levels. Flags and references that StartLevel does not touch carry
 * over from one level to the next.
 */
using System.Collections.Generic;
using UnityEngine;
using Il2CppDummyDll;
[Token(Token = "0x2000037")]
public class LevelData
{
	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000111")]
	public bool cleared;

	[Token(Token = "0x4000112")]
	[FieldOffset(Offset = "0x11")]
	public bool failed;

	[FieldOffset(Offset = "0x12")]
	[Token(Token = "0x4000113")]
	public bool retry;

	[FieldOffset(Offset = "0x13")]
	[Token(Token = "0x4000114")]
	public bool debugSkipLoopEndEffect;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000115")]
	public Level root;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4000116")]
	public float fixedDeltaTime;

	[FieldOffset(Offset = "0x24")]
	[Token(Token = "0x4000117")]
	public Vector3 justPointerDownScreenOffset;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4000118")]
	public PlayerSkillUi justPointerDownPlayerSkillUi;

	[FieldOffset(Offset = "0x38")]
	[Token(Token = "0x4000119")]
	public List<Vector3> worldInputs;

	[Token(Token = "0x400011A")]
	[FieldOffset(Offset = "0x40")]
	public List<Vector3> worldResampleInputs;

	[Token(Token = "0x400011B")]
	[FieldOffset(Offset = "0x48")]
	public float inputLength;

	[FieldOffset(Offset = "0x50")]
	[Token(Token = "0x400011C")]
	public Player player;

	[FieldOffset(Offset = "0x58")]
	[Token(Token = "0x400011D")]
	public Enemy enemy;

	[FieldOffset(Offset = "0x60")]
	[Token(Token = "0x400011E")]
	public int enemyIndex;

	[FieldOffset(Offset = "0x68")]
	[Token(Token = "0x400011F")]
	public Enemy[] enemies;

	[FieldOffset(Offset = "0x70")]
	[Token(Token = "0x4000120")]
	public bool tutorial;

	[FieldOffset(Offset = "0x78")]
	[Token(Token = "0x4000121")]
	public LevelCamera camera;

	[Token(Token = "0x4000122")]
	[FieldOffset(Offset = "0x80")]
	public LevelStage stage;

	[FieldOffset(Offset = "0x88")]
	[Token(Token = "0x4000123")]
	public LevelUi ui;

	[FieldOffset(Offset = "0x90")]
	[Token(Token = "0x4000124")]
	public List<AttackData> playerAttacks;

	[FieldOffset(Offset = "0x98")]
	[Token(Token = "0x4000125")]
	public List<AttackData> enemyAttacks;

	[Token(Token = "0x4000126")]
	[FieldOffset(Offset = "0xA0")]
	public Dictionary<string, List<GameObject>> effects;

	[Token(Token = "0x4000127")]
	[FieldOffset(Offset = "0xA8")]
	public List<ManualCoroutine> coroutines;

	[Token(Token = "0x4000128")]
	[FieldOffset(Offset = "0xB0")]
	public ManualCoroutine coCameraEffect;

	[FieldOffset(Offset = "0xB8")]
	[Token(Token = "0x4000129")]
	public int levelLoopCount;

	[Token(Token = "0x1700001D")]
	public bool loop
	{
		[Address(RVA = "0xCA9BAC", Offset = "0xCA9BAC", VA = "0xCA9BAC")]
		[Token(Token = "0x60000FB")]
		get
		{
			// True from the first loop on: a levelLoopCount of 0 gives false, and 1 or more gives
			// true.
			return levelLoopCount > 0;
		}
	}

	public LevelData()
	{
		// Created here so that StartLevel can call Clear on them without null checks.
		worldInputs = new List<Vector3>();
		worldResampleInputs = new List<Vector3>();
		playerAttacks = new List<AttackData>();
		enemyAttacks = new List<AttackData>();
		effects = new Dictionary<string, List<GameObject>>();
		coroutines = new List<ManualCoroutine>();
	}

	/// <summary>
	/// Clears what the last level left; retry and levelLoopCount are kept for the next one.
	/// </summary>
	public void StartLevel()
	{
		cleared = false;
		failed = false;
		worldInputs.Clear();
		worldResampleInputs.Clear();
		inputLength = 0f;
		// enemyIndex goes back to 0, but the enemies array itself is not touched, and neither are
		// player, enemy, root, camera, stage, ui or tutorial.
		enemyIndex = 0;
		playerAttacks.Clear();
		enemyAttacks.Clear();
		// Clear only drops the dictionary's lists; it does not destroy the GameObjects in them.
		effects.Clear();
		coroutines.Clear();
		// Unlike the collection fields, coCameraEffect is a single reference, so it is set to null
		// rather than cleared.
		coCameraEffect = null;
	}
}
