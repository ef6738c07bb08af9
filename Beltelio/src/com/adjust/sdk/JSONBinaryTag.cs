using System;

namespace com.adjust.sdk
{
	// Token: 0x020001AE RID: 430
	public enum JSONBinaryTag
	{
		// Token: 0x04000728 RID: 1832
		Array = 1,
		// Token: 0x04000729 RID: 1833
		Class,
		// Token: 0x0400072A RID: 1834
		Value,
		// Token: 0x0400072B RID: 1835
		IntValue,
		// Token: 0x0400072C RID: 1836
		DoubleValue,
		// Token: 0x0400072D RID: 1837
		BoolValue,
		// Token: 0x0400072E RID: 1838
		FloatValue
	}
}
