using UnityEditor;
using UnityEngine;

namespace ETFXPEL
{
	// Token: 0x02000189 RID: 393
	public enum ButtonTypes
	{
		// Token: 0x0400066C RID: 1644
		NotDefined,
		// Token: 0x0400066D RID: 1645
		Previous,
		// Token: 0x0400066E RID: 1646
		Next
	}
}
