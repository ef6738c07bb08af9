using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelStargeWater : LevelStageItem {
	/// <summary>
	/// Not serialized, so this is only set at runtime.
	/// </summary>
	Action<Collider>   onTriggerEnter;
	List<Character>     characters;
	public override void StartLevel(Data data) { }
	public void OnTriggerEnter(Collider other) { }
}
