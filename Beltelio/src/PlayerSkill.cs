using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayerSkill : MonoBehaviour {
	public BoneType boneType = default;

	public Vector3 endSkillOffset = default;

	public List<Vector3> points = default;

	private Collider2D[] colliders = default;

	public string animationName => gameObject.name;

	public void StartLevel() {
		colliders = GetComponentsInChildren<Collider2D>();
	}

	public float Score(Data data) {
		var score = 0f;

		switch (true) {
			case var _ when boneType == BoneType.Spine:
			case var _ when boneType == BoneType.Head:
				score = ScoreHit(data, false);
				break;
			case var _ when boneType == BoneType.UpperLeftArm:
			case var _ when boneType == BoneType.UpperRightArm:
			case var _ when boneType == BoneType.UpperRightLeg:
			case var _ when boneType == BoneType.CalfRightLeg:
			case var _ when boneType == BoneType.UpperLeftLeg:
			case var _ when boneType == BoneType.CalfLeftLeg:
			case var _ when boneType == BoneType.LowerLeftArm:
			case var _ when boneType == BoneType.LowerRightArm:
				score = ScoreHit(data, true);
				break;
		}

		return score;
	}

	public void OnDrawGizmos() {
		if (!enabled) {
			return;
		}

		if (points.Any() == false) {
			return;
		}

#if UNITY_EDITOR
		var start = points.First();
		for (var i = 1; i < points.Count(); i++) {
			UnityEditor.Handles.DrawLine(start, start = points[i], 1f);
		}
#endif
	}

	private float ScoreHit(Data data, bool allIn) {
		var hasCollision = false;

		((
			allIn ?
				colliders :
				// prevent mobile touch not work for sword pass through (since data.isAllIn always true)
				colliders.TakeLast(1).ToArray())
		).ForEach(a => {
			void OnTriggerExit2D(Collider2D other) => hasCollision = hasCollision == true || allIn;

			a.GetOrAdd<OnTriggerExit2DListener>().onTriggerExit2D = OnTriggerExit2D;
		});

		return hasCollision ? Damage.maxPower : 0;
	}
}
