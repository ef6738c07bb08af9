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

	/// <summary>
	/// Caches the main camera once per level.
	/// </summary>
	public void StartLevel(Data data) {
		_camera = Camera.main;
	}

	public void ManualLateUpdate(Data data) {
		// Maps the button's bone to the player's transform. An unmapped bone type throws, so every
		// BoneType used on a button needs an entry here.
		var transform1 = boneType switch {
			BoneType.Spine => data.player.spine,
			BoneType.Head => data.player.head,
			BoneType.UpperLeftLeg => data.player.upperLeftLeg,
			BoneType.UpperRightLeg => data.player.upperRightLeg,
			BoneType.CalfLeftLeg => data.player.calfLeftLeg,
			BoneType.CalfRightLeg => data.player.calfRightLeg,
			BoneType.UpperLeftArm => data.player.upperLeftArm,
			BoneType.LowerLeftArm => data.player.lowerLeftArm,
			BoneType.UpperRightArm => data.player.upperRightArm,
			BoneType.LowerRightArm => data.player.lowerRightArm,
			_ => throw new ArgumentOutOfRangeException(),
		};

		ManualLateUpdateCore(data, transform1);
	}
}
