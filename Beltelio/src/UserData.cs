/*
 * Keeps the player's saved progress and settings and writes them to one file through SaveDataUtil.
 * Load reads that file, or makes a new UserData when it is missing, and then runs OnLoad, which
 * fills null lists and rebuilds abTests. OnTestGroupAssign needs abTests, so it must come after
 * Load or OnLoad. Save is called right after each change made here, so the file follows each
 * cleared level and each test group assignment.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using static Beltelio.HyperCasual.SystemService;
[Token(Token = "0x2000032")]
[Serializable]
public class UserData
{
	[Token(Token = "0x40000DC")]
	private const string _path = "SaveData/UserData/user_data.txt";

	[Token(Token = "0x40000DD")]
	[FieldOffset(Offset = "0x10")]
	public string levelListName;

	[Token(Token = "0x40000DE")]
	[FieldOffset(Offset = "0x18")]
	public int level;

	[Token(Token = "0x40000DF")]
	[FieldOffset(Offset = "0x20")]
	public List<string> skillNames;

	[Token(Token = "0x40000E0")]
	[FieldOffset(Offset = "0x28")]
	public int effectVersion;

	[Token(Token = "0x40000E1")]
	[FieldOffset(Offset = "0x2C")]
	public int rewardProgress;

	[Token(Token = "0x40000E2")]
	[FieldOffset(Offset = "0x30")]
	public List<string> rewardSkillNames;

	[FieldOffset(Offset = "0x38")]
	[Token(Token = "0x40000E3")]
	public bool sound;

	[Token(Token = "0x40000E4")]
	[FieldOffset(Offset = "0x39")]
	public bool vibration;

	/// <summary>
	/// AdData.OnInterstitialAdEnd adds one and saves; while this is 0, AdData waits
	/// firstTimeInterstitialDuration seconds instead of interstitialDuration.
	/// </summary>
	[Token(Token = "0x40000E5")]
	[FieldOffset(Offset = "0x3C")]
	public int interstitialCount;

	[FieldOffset(Offset = "0x40")]
	[Token(Token = "0x40000E6")]
	public int coin;

	[Token(Token = "0x40000E7")]
	[FieldOffset(Offset = "0x48")]
	public string masterDataName;

	[Token(Token = "0x40000E8")]
	[FieldOffset(Offset = "0x50")]
	public int playerGrowth;

	[FieldOffset(Offset = "0x54")]
	[Token(Token = "0x40000E9")]
	public int playerHpLevel;

	[FieldOffset(Offset = "0x58")]
	[Token(Token = "0x40000EA")]
	public int playerAttackLevel;

	[FieldOffset(Offset = "0x5C")]
	[Token(Token = "0x40000EB")]
	public int firstTimeInterstitialDuration;

	[Token(Token = "0x40000EC")]
	[FieldOffset(Offset = "0x60")]
	public int interstitialDuration;

	[Token(Token = "0x40000ED")]
	[FieldOffset(Offset = "0x68")]
	public string modelName;

	[FieldOffset(Offset = "0x70")]
	[Token(Token = "0x40000EE")]
	public string uiName;

	[Token(Token = "0x40000EF")]
	[FieldOffset(Offset = "0x78")]
	public int level1SkillPreviewCount;

	[Token(Token = "0x40000F0")]
	[FieldOffset(Offset = "0x7C")]
	public int forcePreviewSkill;

	[FieldOffset(Offset = "0x80")]
	[Token(Token = "0x40000F1")]
	public string forcePreviewSkillName;

	[FieldOffset(Offset = "0x88")]
	[Token(Token = "0x40000F2")]
	public string prevPreviewSkillName;

	[Token(Token = "0x40000F3")]
	[FieldOffset(Offset = "0x90")]
	public string physicsVersion;

	/// <summary>
	/// NonSerialized, so Save leaves it out; a new UserData() has it null until OnLoad runs.
	/// </summary>
	[FieldOffset(Offset = "0x98")]
	[NonSerialized]
	[Token(Token = "0x40000F4")]
	public List<AbTestEntry> abTests;

	/// <summary>
	/// A new player starts with sound and vibration on.
	/// </summary>
	public UserData()
	{
		sound = true;
		vibration = true;
	}

	[Token(Token = "0x60000EB")]
	[Address(RVA = "0xC66834", Offset = "0xC66834", VA = "0xC66834")]
	public void Save()
	{
		SaveDataUtil.Save(_path, this);
	}

	[Token(Token = "0x60000EC")]
	[Address(RVA = "0xC66898", Offset = "0xC66898", VA = "0xC66898")]
	public static UserData Load()
	{
		// A missing file gives a new UserData with its defaults.
		UserData userData = SaveDataUtil.Exists(_path) ? SaveDataUtil.Load<UserData>(_path) : null;
		// A file that loads as null is treated like a missing one.
		if (userData == null)
		{
			userData = new UserData();
		}
		// OnLoad runs on both paths, so a loaded UserData and a new one come out in the same
		// shape.
		userData.OnLoad();
		return userData;
	}

	[Token(Token = "0x60000ED")]
	[Address(RVA = "0xC67170", Offset = "0xC67170", VA = "0xC67170")]
	public static void Delete()
	{
		// Only the path is passed, so a UserData already in memory keeps its values, and a later
		// Save writes the file again.
		SaveDataUtil.Delete(_path);
	}

	[Address(RVA = "0xC66A68", Offset = "0xC66A68", VA = "0xC66A68")]
	[Token(Token = "0x60000EE")]
	public void OnLoad()
	{
		// A new UserData, or a file without these lists, leaves them null. They become empty lists
		// so callers can add to them directly.
		if (skillNames == null)
		{
			skillNames = new List<string>();
		}
		if (rewardSkillNames == null)
		{
			rewardSkillNames = new List<string>();
		}
		// abTests is not saved, so it is built again here, one entry per AbTestEnum value.
		abTests = new List<AbTestEntry>
		{
			new AbTestEntry { index = (int)AbTestEnum.UiName, prefix = AbTestEnum.UiName.ToString() },
			new AbTestEntry { index = (int)AbTestEnum.NewSkill, prefix = AbTestEnum.NewSkill.ToString(), values = Enum.GetNames(typeof(NewSkillTest)) },
		};
	}

	[Token(Token = "0x60000EF")]
	[Address(RVA = "0xC671B8", Offset = "0xC671B8", VA = "0xC671B8")]
	public void OnTestGroupAssign(Data data)
	{
		// Each test is looked up by its AbTestEnum value as a list index, so the entries in OnLoad
		// must stay in the order of those values. The current uiName goes in as the value to fall
		// back to.
		uiName = data.game.system.GetTestGroupStringValue(abTests[(int)AbTestEnum.UiName], uiName);
		// The new skill test's group is kept as its NewSkillTest number; Off (0) when none is given.
		Enum.TryParse(data.game.system.GetTestGroupStringValue(abTests[(int)AbTestEnum.NewSkill], NewSkillTest.Off.ToString()), out NewSkillTest newSkillTest);
		// Enum.TryParse leaves newSkillTest at 0 when the string does not parse, so an unknown
		// group name gives the same result as no group.
		forcePreviewSkill = (int)newSkillTest;
		Save();
	}

	[Token(Token = "0x60000F0")]
	[Address(RVA = "0xC67C3C", Offset = "0xC67C3C", VA = "0xC67C3C")]
	public void StartLevel()
	{
	}

	[Address(RVA = "0xC67C40", Offset = "0xC67C40", VA = "0xC67C40")]
	[Token(Token = "0x60000F1")]
	public void ClearLevel()
	{
		// The level number goes up by one per clear and is saved at once.
		level++;
		Save();
	}

	[Token(Token = "0x60000F2")]
	[Address(RVA = "0xC67C50", Offset = "0xC67C50", VA = "0xC67C50")]
	public void FailLevel()
	{
	}
}
