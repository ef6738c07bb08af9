using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000022 RID: 34
public partial class CharacterUiHp : MonoBehaviour
{
}
