using System.Collections;
using UnityEngine;

public class LevelStageTrain : LevelStageItem {
	private Transform _root;
	private Rigidbody _rootRigidbody;
	/// <summary>
	/// Each train keeps its own coroutine handle alongside its root and rigidbody.
	/// </summary>
	ManualCoroutine   _coroutine;
	/// <summary>
	/// How fast the train runs, in units a second.
	/// </summary>
	private const float Speed = 10f;
	public override void StartLevel(Data data) {
		_rootRigidbody = GetComponentInChildren<Rigidbody>();
		_root = _rootRigidbody.transform;
		_coroutine = new ManualCoroutine(CoAction(data));
	}
	public void Update() {
		_coroutine?.MoveNext();
	}
    /// <summary>
    /// The body runs ahead along its forward axis.
    /// </summary>
    IEnumerator CoAction(Data data) {
		while (true) {
			_rootRigidbody.MovePosition(_root.position + _root.forward * Speed * Time.deltaTime);
			yield return null;
		}
	}
}
