/*
 * Pooled projectile base whose behaviour comes from a strategy. Launch reactivates it, drops old
 * listeners and lets the strategy subscribe to the per-physics-step and trigger-hit events, which
 * FixedUpdate and OnTriggerEnter raise. Stop clears IsActive, the flag the factory checks when
 * reusing instances. It also disables the component so FixedUpdate stops firing.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(Rigidbody))]
public abstract class Projectile : MonoBehaviour {
	public bool IsActive { get; private set; }

	public UnityEvent OnFixedUpdate {
		get {
			return this.onFixedUpdate;
		}
	}

	public UnityEvent<Collider> OnHit {
		get {
			return this.onHit;
		}
	}

	public Rigidbody rigidBody {
		get {
			if (this._rigidBody == null) {
				this._rigidBody = base.GetComponent<Rigidbody>();
			}
			return this._rigidBody;
		}
	}

	private void Awake() {
		// A freshly instantiated projectile counts as active until something calls Stop.
		this.IsActive = true;
		this.ToggleEffect(true);
	}

	public void Initialize() {
		this.Reset();
	}

	private void FixedUpdate() {
		this.OnFixedUpdate.Invoke();
	}

	public void Launch(IProjectileStrategy strategy) {
		this.IsActive = true;
		base.enabled = true;
		this.ToggleEffect(true);
		// A pooled projectile drops the handlers of its last launch, so each hit is dealt once.
		this.OnFixedUpdate.RemoveAllListeners();
		this.OnHit.RemoveAllListeners();
		strategy.Launch(this);
	}

	private void OnTriggerEnter(Collider other) {
		this.OnHit.Invoke(other);
	}

	/// <summary>
	/// Moves by velocity (units per second) each physics step until isDestroyed answers true, then
	/// stops.
	/// </summary>
	public System.Collections.IEnumerator CoMoveInterval(Vector3 velocity, System.Func<bool> isDestroyed) {
		while (!isDestroyed()) {
			base.transform.position += velocity * Time.fixedDeltaTime;
			yield return new WaitForFixedUpdate();
		}
		this.Stop();
	}

	public virtual void ToggleEffect(bool isOn) {
	}

	protected virtual void Reset() {
	}

	public void Stop() {
		this.IsActive = false;
		this.ToggleEffect(false);
		base.enabled = false;
		// This also ends CoMoveInterval when that coroutine is the caller, since it runs on this
		// object.
		base.StopAllCoroutines();
	}

	private UnityEvent onFixedUpdate = new UnityEvent();

	private UnityEvent<Collider> onHit = new UnityEvent<Collider>();

	private Rigidbody _rigidBody;
}
