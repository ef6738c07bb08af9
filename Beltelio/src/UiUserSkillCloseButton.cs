/*
 * Adds nothing to UiButton; it gives the close button a type that UiUserSkill finds it by.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiUserSkillCloseButton : UiButton
{ }
