/*
 * Looks up and keeps this object's Collider whenever StartLevel runs.
 */
using System;
using UnityEngine;

public class LevelGround : MonoBehaviour {
	[NonSerialized] public Collider collider;
	public void StartLevel() {
		collider = GetComponent<Collider>();
	}
}
