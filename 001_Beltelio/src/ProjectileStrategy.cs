using UnityEngine;

public abstract class ProjectileStrategy : IProjectileStrategy {
	public abstract void Launch(Projectile projectile);

	protected bool IsTarget(Collider other) {
		// A hit counts only when the collider carries the owner's target tag.
		return other.CompareTag(this.owner.isPlayer ? "Enemy" : GameTagParameters.Player);
	}

	protected readonly Character owner;

	protected readonly int direction;
}
