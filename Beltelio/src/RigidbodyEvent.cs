/*
 * Passes Unity's 3D trigger and collision messages on to assignable delegates. Enter events of
 * both kinds also go to onTriggerOrCollisionEnter, which gets the collision's collider for
 * collisions. Every delegate is invoked directly, so each must hold a handler before Unity sends
 * its message.
 */
using System;
using UnityEngine;

public class RigidbodyEvent : MonoBehaviour {
	public Action<Collider> onTriggerStay = default;

	public Action<Collider> onTriggerEnter = default;
	public Action<Collider> onTriggerExit = default;

	public Action<Collision> onCollisionEnter = default;
	public Action<Collision> onCollisionStay = default;
	public Action<Collision> onCollisionExit = default;

	public Action<Collider> onTriggerOrCollisionEnter = default;

	public void OnTriggerEnter(Collider other) {
		onTriggerEnter(other);

		// Runs after the trigger-specific handler, so a handler on the specific event sees the
		// contact first.
		onTriggerOrCollisionEnter(other);
	}

	public void OnTriggerStay(Collider other) {
		onTriggerStay(other);
	}

	public void OnTriggerExit(Collider other) {
		onTriggerExit(other);
	}

	public void OnCollisionEnter(Collision other) {
		onCollisionEnter(other);

		onTriggerOrCollisionEnter(other.collider);
	}

	private void OnCollisionStay(Collision other) {
		onCollisionStay(other);
	}

	private void OnCollisionExit(Collision other) {
		onCollisionExit(other);
	}
}
