/*
 * Passes Unity's joint-break message, with its break force, to onJointBreak, which must hold a
 * handler.
 */
using System;
using UnityEngine;

public class JointEvent : MonoBehaviour {
	public Action<float> onJointBreak = default;

	public void OnJointBreak(float breakForce) {
		onJointBreak(breakForce);
	}
}
