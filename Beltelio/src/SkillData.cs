using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Il2CppDummyDll;
/// <summary>
/// One skill's setup, together with its most recent score.
/// </summary>
[Token(Token = "0x200003D")]
public class SkillData
{
	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000143")]
	public SkillMaster skillMaster;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000144")]
	public BoneType boneType;

	[Token(Token = "0x4000145")]
	[FieldOffset(Offset = "0x20")]
	public string animationName;

	[Token(Token = "0x4000146")]
	[FieldOffset(Offset = "0x28")]
	public List<SkillInputString> inputs;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4000147")]
	public Vector3 v3Value;

	[FieldOffset(Offset = "0x3C")]
	[Token(Token = "0x4000148")]
	public float fValue;

	[FieldOffset(Offset = "0x40")]
	[Token(Token = "0x4000149")]
	public float score;

	[FieldOffset(Offset = "0x48")]
	[Token(Token = "0x400014A")]
	public string damageAnimation;

	[FieldOffset(Offset = "0x50")]
	[Token(Token = "0x400014B")]
	public ISkillCommand command;

	/// <summary>
	/// Set by SkillMasterData.GetSkillData: false when no older data was there to compare with.
	/// </summary>
	public bool hasData;

	public SkillData(ISkillCommand command, IEnumerable<SkillInputString> inputStrings)
	{
		this.command = command;
		inputs = inputStrings.ToList();
	}

	[Address(RVA = "0xC9BA84", Offset = "0xC9BA84", VA = "0xC9BA84")]
	[Token(Token = "0x6000102")]
	private bool IsValidBoneType(BoneType playerBoneType)
	{
		// A skill without an exclusive bone fits any; a pair fits either of its two bones.
		switch (boneType)
		{
			case BoneType.None:
			case BoneType.All:
				return true;
			case BoneType.LeftHand_RightHand:
				return playerBoneType == BoneType.LeftHand || playerBoneType == BoneType.RightHand;
			case BoneType.LeftFoot_RightFoot:
				return playerBoneType == BoneType.LeftFoot || playerBoneType == BoneType.RightFoot;
		}
		return boneType == playerBoneType;
	}

	[Token(Token = "0x6000103")]
	[Address(RVA = "0xC9BAD8", Offset = "0xC9BAD8", VA = "0xC9BAD8")]
	public float Score(List<Vector3> playerInputs, BoneType playerBoneType)
	{
		// The best of the skill's input shapes; kept in score.
		score = IsValidBoneType(playerBoneType) ? inputs.Select(a => a.Score(playerInputs)).DefaultIfEmpty(0f).Max() : 0f;
		return score;
	}
}
