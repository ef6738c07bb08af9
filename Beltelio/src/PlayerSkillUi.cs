/*
 * A screen-space skill button that tracks one bone of the player's humanoid. Player creates it and
 * calls StartLevel, which caches the main camera; the camera must be set before ManualLateUpdate
 * runs. Each late update then finds the bone for boneType and moves the button to the screen point
 * of that bone, or of target when one is set. Player reads pointerDown to choose which button
 * receives a press or a release.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class PlayerSkillUi : MonoBehaviour {
	public BoneType boneType = default;

	[NonSerialized]
	public bool pointerDown = default;

	[NonSerialized]
	public Transform target = default;

	private Camera _camera = default;

	private Sprite _defaultSprite = default;
	private Sprite _activeSprite = default;

	private Image _image = default;

	public void StartLevel(Data data) {
		_camera = Camera.main;
	}

	public void ManualLateUpdate(Data data) {
		// Any BoneType without a mapping here throws ArgumentOutOfRangeException on every frame.
		var boneTransform = boneType switch {
			BoneType.Spine => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.Spine),
			BoneType.Head => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.Head),
			BoneType.UpperLeftLeg => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.LeftUpperLeg),
			BoneType.UpperRightLeg => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.RightUpperLeg),
			BoneType.CalfLeftLeg => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.LeftLowerLeg),
			BoneType.CalfRightLeg => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.RightLowerLeg),
			BoneType.UpperLeftArm => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.LeftUpperArm),
			BoneType.LowerLeftArm => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.LeftLowerArm),
			BoneType.UpperRightArm => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.RightUpperArm),
			BoneType.LowerRightArm => data.level.player.humanoid.GetBoneTransform(HumanBodyBones.RightLowerArm),
			_ => throw new ArgumentOutOfRangeException(),
		};

		ManualLateUpdateCore(data, boneTransform);
	}

	public void JustPointerDown(Data data) {
		pointerDown = true;
		// Records this button as the level's most recently pressed one.
		data.level.justPointerDownPlayerSkillUi = this;
	}

	public void JustPointerUp(Data data) {
		// Only the flag is cleared; the level's record of the last pressed button stays as it is.
		pointerDown = false;
	}

	/// <summary>
	/// Keeps the button on screen over the given bone, or over target when one is set.
	/// </summary>
	private void ManualLateUpdateCore(Data data, Transform bone) {
		// The Unity null check means a destroyed target falls back to the bone.
		var followed = target != null ? target : bone;
		transform.position = _camera.WorldToScreenPoint(followed.position);
	}
}
