using System.Collections.Generic;
using UnityEngine;

// Token: 0x020000F8 RID: 248
public class SkillTrigger : MonoBehaviour
{
	// Token: 0x040003B0 RID: 944
	public string animationName;

	// Token: 0x040003B1 RID: 945
	public List<Vector3> skillSearchInputs;

	// Token: 0x040003B2 RID: 946
	public BoneType boneType;

	/// <summary>
	/// The transform the player's skill button for this bone follows.
	/// </summary>
	public Transform openerTransform;
}
