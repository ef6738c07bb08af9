/*
 * Pins the object's world rotation to its start value every frame, ignoring parent rotation.
 */
using UnityEngine;

public class FireParticle : MonoBehaviour {
	private void Start() {
		this.defRot = base.transform.rotation;
	}

	private void Update() {
		base.transform.rotation = this.defRot;
	}

	private Quaternion defRot;
}
