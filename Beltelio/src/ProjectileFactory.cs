/*
 * Pools projectiles per type. Initialize loads each type's prefab and an empty list.
 * GetIdleProjectile hands out the first stopped instance, or instantiates a new one at the origin
 * and adds it to the pool. Initialize must run first, since both lookups index the dictionaries it
 * fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class ProjectileFactory : MonoBehaviour {
	/// <summary>
	/// One prefab per type, loaded from Resources by the type's name, and an empty pool each.
	/// </summary>
	public void Initialize(Data data) {
		ProjectilePoolManager.Instance = new EruptionProjectilePool();
		foreach (ProjectileType projectileType in Enum.GetValues(typeof(ProjectileType))) {
			// The enum name is the resource path, so Eruption loads a prefab named Eruption from a
			// Resources folder.
			this._prefabDictionary[projectileType] = Resources.Load<Projectile>(projectileType.ToString());
			this._preparedProjectile[projectileType] = new List<Projectile>();
		}
	}

	public Projectile GetIdleProjectile(ProjectileType projectileType) {
		List<Projectile> list = this._preparedProjectile[projectileType].Where(projectile => !projectile.IsActive).ToList(); //idle 상태인 projectile들을 검색
		// An instance becomes idle only after its Stop sets IsActive false.
		if (list.Any()) {
			return list.First();
		}
		return this.CreateProjectile(projectileType);
	}

	private Projectile CreateProjectile(ProjectileType projectileType) {//projectile을 생성
		Projectile projectile = Object.Instantiate(this._prefabDictionary[projectileType], Vector3.zero, Quaternion.identity);
		this._preparedProjectile[projectileType].Add(projectile);
		return projectile;
	}

	private readonly Dictionary<ProjectileType, Projectile> _prefabDictionary = new Dictionary<ProjectileType, Projectile>();

	private readonly Dictionary<ProjectileType, List<Projectile>> _preparedProjectile = new Dictionary<ProjectileType, List<Projectile>>();

	public enum ProjectileType {
		Fireball,
		Eruption
	}
}
