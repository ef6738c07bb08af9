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

	/// <summary>
	/// The directions become a line of unit steps from the origin: Fwd is +x, Back -x, Up +y and
	/// Down -y.
	/// </summary>
	public SkillInputString(List<SkillInput> skillInputs)
	{
		inputs = new List<Vector3> { Vector3.zero };
		Vector3 point = Vector3.zero;
		foreach (SkillInput skillInput in skillInputs)
		{
			switch (skillInput.direction)
			{
				case InputDir.Down: point += Vector3.down; break;
				case InputDir.Fwd: point += Vector3.right; break;
				case InputDir.Up: point += Vector3.up; break;
				case InputDir.Back: point += Vector3.left; break;
			}
			inputs.Add(point);
		}
	}

	[Token(Token = "0x6000101")]
	[Address(RVA = "0xC9C1F8", Offset = "0xC9C1F8", VA = "0xC9C1F8")]
	public float Score(List<Vector3> playerInputs)
	{
		return default(float);
	}
}
