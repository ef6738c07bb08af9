using UnityEngine;

// Token: 0x02000013 RID: 19
public class CFX_ShurikenThreadFix : MonoBehaviour
{
}
