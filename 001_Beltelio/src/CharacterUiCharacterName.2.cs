using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000020 RID: 32
public partial class CharacterUiCharacterName : MonoBehaviour
{
}
