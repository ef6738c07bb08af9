using System.Collections;
using UnityEngine;

public class LevelStageCar : LevelStageItem {
	/// <summary>
	/// Serialized so the wheel transforms can be assigned per car in the Inspector.
	/// </summary>
	[SerializeField] private Transform[] _wheels;
	private Transform _root;
	private Rigidbody _rootRigidbody;
	ManualCoroutine _coroutine;
	public override void StartLevel(Data data) {}
    private void Update() {}
	IEnumerator CoAction(Data data) { yield break; }
}
