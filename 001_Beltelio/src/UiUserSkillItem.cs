using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry in the user skill list; opening does nothing yet.
/// </summary>
public class UiUserSkillItem : MonoBehaviour
{
    public void OnOpen()
    { }
}
