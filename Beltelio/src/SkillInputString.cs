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
		// A tap or a stroke of a few points has no shape to compare.
		if (playerInputs.Count < MinInputCount)
		{
			return 0f;
		}
		// Both lines are cut into the same number of equal-length pieces; the score is how well the
		// pieces point the same way, 1 for the same shape, 0 for none or the opposite.
		float sum = 0f;
		for (int i = 0; i < Pieces; i++)
		{
			sum += Vector3.Dot(Piece(playerInputs, i), Piece(inputs, i));
		}
		return Mathf.Max(0f, sum / Pieces);
	}

	/// <summary>
	/// Fewest drawn points that make a shape; fewer is a tap.
	/// </summary>
	public const int MinInputCount = 5;

	private const int Pieces = 8;

	/// <summary>
	/// Direction of the index-th of Pieces equal-length pieces of the line.
	/// </summary>
	private static Vector3 Piece(List<Vector3> points, int index)
	{
		return (PointAt(points, (index + 1f) / Pieces) - PointAt(points, (float)index / Pieces)).normalized;
	}

	/// <summary>
	/// The point at the given ratio (0..1) of the line's length.
	/// </summary>
	private static Vector3 PointAt(List<Vector3> points, float ratio)
	{
		float length = 0f;
		for (int i = 1; i < points.Count; i++)
		{
			length += Vector3.Distance(points[i - 1], points[i]);
		}
		float rest = length * ratio;
		for (int i = 1; i < points.Count; i++)
		{
			float d = Vector3.Distance(points[i - 1], points[i]);
			if (rest <= d && d > 0f)
			{
				return Vector3.Lerp(points[i - 1], points[i], rest / d);
			}
			rest -= d;
		}
		return points[points.Count - 1];
	}
}
