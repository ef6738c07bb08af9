using System.Collections;
using UnityEngine;

public class LevelStageTrain : LevelStageItem {
	private Transform _root;
	private Rigidbody _rootRigidbody;
	/// <summary>
	/// Each train keeps its own coroutine handle alongside its root and rigidbody.
	/// </summary>
	ManualCoroutine   _coroutine;
	public override void StartLevel(Data data) {}
	public void Update() {}
    IEnumerator CoAction(Data data) { yield break; }
}
