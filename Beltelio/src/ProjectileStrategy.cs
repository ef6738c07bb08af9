using UnityEngine;

public abstract class ProjectileStrategy : IProjectileStrategy {
	/// <summary>
	/// The character who launches, and its facing (1 or -1) along x.
	/// </summary>
	protected ProjectileStrategy(Character owner, int direction) {
		this.owner = owner;
		this.direction = direction;
	}

	public abstract void Launch(Projectile projectile);

	protected bool IsTarget(Collider other) {
		// A hit counts only when the collider carries the owner's target tag.
		return other.CompareTag(this.owner.isPlayer ? "Enemy" : GameTagParameters.Player);
	}

	protected readonly Character owner;

	protected readonly int direction;
}
