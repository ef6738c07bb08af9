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
	/// <summary>
	/// How fast the car drives (units a second) and the wheels' radius.
	/// </summary>
	private const float Speed = 6f;
	private const float WheelRadius = 0.4f;
	public override void StartLevel(Data data) {
		_rootRigidbody = GetComponentInChildren<Rigidbody>();
		_root = _rootRigidbody.transform;
		_coroutine = new ManualCoroutine(CoAction(data));
	}
    private void Update() {
		_coroutine?.MoveNext();
	}
	/// <summary>
	/// The body drives ahead along its forward axis, the wheels turning with the distance made.
	/// </summary>
	IEnumerator CoAction(Data data) {
		while (true) {
			float distance = Speed * Time.deltaTime;
			_rootRigidbody.MovePosition(_root.position + _root.forward * distance);
			foreach (Transform wheel in _wheels) {
				wheel.Rotate(distance / WheelRadius * Mathf.Rad2Deg, 0f, 0f);
			}
			yield return null;
		}
	}
}
