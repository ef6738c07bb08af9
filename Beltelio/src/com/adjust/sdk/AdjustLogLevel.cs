using System;
using UnityEngine;

namespace com.adjust.sdk
{
	// Token: 0x020001CE RID: 462
	[Serializable]
	public enum AdjustLogLevel
	{
		// Token: 0x040007E5 RID: 2021
		Verbose = 1,
		// Token: 0x040007E6 RID: 2022
		Debug,
		// Token: 0x040007E7 RID: 2023
		Info,
		// Token: 0x040007E8 RID: 2024
		Warn,
		// Token: 0x040007E9 RID: 2025
		Error,
		// Token: 0x040007EA RID: 2026
		Assert,
		// Token: 0x040007EB RID: 2027
		Suppress
	}
}
