using System;
using AOT;
using UnityEngine;

namespace com.adjust.sdk
{
	// Token: 0x020001C9 RID: 457
	[Serializable]
	public enum AdjustEnvironment
	{
		// Token: 0x040007CC RID: 1996
		Sandbox,
		// Token: 0x040007CD RID: 1997
		Production
	}
}
