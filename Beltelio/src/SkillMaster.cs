using System;
using UnityEngine;

// Token: 0x02000039 RID: 57
[Serializable]
public class SkillMaster
{
	// Token: 0x04000134 RID: 308
	public string skillName;

	// Token: 0x04000135 RID: 309
	public string englishSkillName;

	// Token: 0x04000136 RID: 310
	public float rewardPlayerWaitTime;

	// Token: 0x04000137 RID: 311
	public float rewardEnemyKillTime;

	// Token: 0x04000138 RID: 312
	public string rewardEnemySkill;

	// Token: 0x04000139 RID: 313
	public int maxRewardProgress;

	// Token: 0x0400013A RID: 314
	public Vector3 rewardPlayerOffset;
}
