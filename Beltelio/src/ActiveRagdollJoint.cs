/*
 * Makes a ConfigurableJoint's body follow the rotation of one bone on an animated target. Setup or
 * PrepareSetup chooses the target transform. Initialize caches two joint-space frames and writes
 * the spring and damper from data into both angular drives. FixedUpdate then sets the joint's
 * target rotation on every physics step. The Set methods change one drive setting at a time and
 * copy the X drive into the YZ drive, so both drives stay equal.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActiveRagdollJoint : MonoBehaviour {
	[SerializeField]
	private Transform _targetTransform;

	[SerializeField]
	private ConfigurableJoint _configurableJoint;

	[Header("Don't change inspector")]
	public Rigidbody rigidbody;

	public Collider collider;

	public HumanBodyBones targetBone;

	private Vector3 _startPosition;
	private Quaternion _startLocalRotation;

	private Quaternion _worldToJointSpace;
	private Quaternion _jointToWorldSpace;

	public ConfigurableJoint joint => _configurableJoint;
	public Transform targetTransform => _targetTransform;

	public void Setup(ConfigurableJoint joint, Transform targetTransform) {
		_configurableJoint = joint;
		_targetTransform = targetTransform;
	}

	/// <summary>
	/// Pairs the two lists by index and takes the transform at the first index whose key equals
	/// targetBone. With no match the current target is kept. The transform list must be at least as
	/// long as the index of the match.
	/// </summary>
	public void PrepareSetup(List<HumanBodyBones> targetBoneKeys, List<Transform> targetBoneTransforms) {
		for (int i = 0; i < targetBoneKeys.Count; i++) {
			if (targetBoneKeys[i] == targetBone) {
				_targetTransform = targetBoneTransforms[i];
				break;
			}
		}
	}

	/// <summary>
	/// Captures the start pose, then returns early when no target bone was found, which leaves the
	/// joint drives untouched.
	/// </summary>
	public void Initialize(Data data, Animator humanoid) {
		// The start pose is captured before the null check, so FixedUpdate has a rotation to fall
		// back on even when there is no target.
		_startPosition = _configurableJoint.transform.localPosition;
		_startLocalRotation = _configurableJoint.transform.localRotation;

		if (_targetTransform == null) {
			Debug.Log($"no Spine Animator : {targetBone}");
			return;
		}

		// LookRotation with the joint axis as forward and the secondary axis as up gives the
		// joint's own frame.
		_worldToJointSpace = Quaternion.LookRotation(_configurableJoint.axis, _configurableJoint.secondaryAxis);
		// That frame is the turn from joint space into world space.
		_jointToWorldSpace = _worldToJointSpace;

		// Transform into world space
		_worldToJointSpace = Quaternion.Inverse(_worldToJointSpace) * _targetTransform.rotation;

		// Transform back into joint space
		_worldToJointSpace = Quaternion.Inverse(_worldToJointSpace);

		// Spring and damper come from the character's torque settings in data, not from the
		// inspector values of the joint.
		var torque = data.character.torque;
		var rotationSpring = torque.spring;
		var rotationDamper = torque.damper;

		// Write to joint spring
		var spring = _configurableJoint.angularXDrive;
		// JointDrive is a struct, so it is copied, edited and then assigned back; editing the
		// property in place would not reach the joint.
		spring.positionSpring = rotationSpring;
		spring.positionDamper = rotationDamper;
		_configurableJoint.angularXDrive = spring;

		// The same drive goes to the YZ drive, so twist and swing pull with equal spring, damper
		// and maximum force.
		_configurableJoint.angularYZDrive = spring;
	}

	/// <summary>
	/// The X drive is the source for both drives, so any setting changed only on the YZ drive is
	/// overwritten here.
	/// </summary>
	public void SetRotationSpring(float rotationSpring) {
		var spring = _configurableJoint.angularXDrive;
		spring.positionSpring = rotationSpring;
		_configurableJoint.angularXDrive = spring;
		_configurableJoint.angularYZDrive = spring;
	}

	public void SetRotationDamper(float rotationDamper) {
		var spring = _configurableJoint.angularXDrive;
		spring.positionDamper = rotationDamper;
		_configurableJoint.angularXDrive = spring;
		_configurableJoint.angularYZDrive = spring;
	}

	public void SetRotationForce(float force) {
		var spring = _configurableJoint.angularXDrive;
		spring.maximumForce = force;
		_configurableJoint.angularXDrive = spring;
		_configurableJoint.angularYZDrive = spring;
	}

	/// <summary>
	/// With a target, the bone's world rotation is taken into joint space through the two cached
	/// frames on each physics step. Without one, the start local rotation is held.
	/// </summary>
	private void FixedUpdate() {
		//magic matrices
		joint.targetRotation = _targetTransform switch {
			{ } => Quaternion.Inverse(_jointToWorldSpace) * targetTransform.rotation * _worldToJointSpace,
			_ => _startLocalRotation,
		};
	}
}
