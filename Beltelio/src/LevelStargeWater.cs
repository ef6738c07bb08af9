using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelStargeWater : LevelStageItem {
	/// <summary>
	/// Not serialized, so this is only set at runtime.
	/// </summary>
	Action<Collider>   onTriggerEnter;
	List<Character>     characters;
	/// <summary>
	/// Each character that falls into the water is kept, once.
	/// </summary>
	public override void StartLevel(Data data) {
		characters = new List<Character>();
		onTriggerEnter = other => {
			Character character = other.GetComponentInParent<Character>();
			if (character != null && characters.Contains(character) == false) {
				characters.Add(character);
			}
		};
	}
	public void OnTriggerEnter(Collider other) {
		onTriggerEnter?.Invoke(other);
	}
}
