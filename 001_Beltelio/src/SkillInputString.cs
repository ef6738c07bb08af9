using System.Collections.Generic;
using UnityEngine;
using Il2CppDummyDll;
/// <summary>
/// One stored input shape for a skill. The points are held in a readonly field, so the list
/// reference is fixed once the object is built.
/// </summary>
[Token(Token = "0x200003C")]
public class SkillInputString
{
	[Token(Token = "0x4000142")]
	[FieldOffset(Offset = "0x10")]
	private readonly List<Vector3> inputs;

	[Token(Token = "0x6000101")]
	[Address(RVA = "0xC9C1F8", Offset = "0xC9C1F8", VA = "0xC9C1F8")]
	public float Score(List<Vector3> playerInputs)
	{
		return default(float);
	}
}
