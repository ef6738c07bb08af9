using UnityEngine;

/// <summary>
/// Parent of the player's skill buttons; skillUiScale is the scale the buttons are kept at.
/// </summary>
public class PlayerSkillUis : MonoBehaviour
{
    public float skillUiScale = 1f;
}
