/*
 * Moves an eruption projectile along x each physics step and sends damage to the first matching
 * target it touches. Reaching the travel limit stops the projectile and signals the waiting
 * command through the pool's finished flag.
 */
using UnityEngine;

public class EruptionStrategy : ProjectileStrategy {
	private bool _isMoving;

	private readonly Vector3 _moveDirection;

	private const int Speed = 10;

	public EruptionStrategy(Character owner, int direction) : base(owner, direction) {
		// The direction is the user's facing, so -1 gives (-1, 0, 0) and the pillar runs left.
		this._moveDirection = new Vector3(direction, 0f, 0f);
	}

	private const float MaxTravelDistance = 20f;

	public override void Launch(Projectile projectile) {
		Vector3 startPos = projectile.transform.position;
		bool isHit = false;
		this._isMoving = true;
		projectile.OnFixedUpdate.AddListener(delegate ()
		{
			if (!this._isMoving) {
				return;
			}
			projectile.transform.position += this._moveDirection * Speed * Time.deltaTime; //앞을 향해 10만큼 일정한 속도로 이동
			// At 10 units per second, the 20-unit limit is reached after about 2 seconds.
			if (Vector3.Distance(startPos, projectile.transform.position) < MaxTravelDistance) { //만약 시작 지점에서 20 이상 떨어지면 종료
				return;
			}
			this._isMoving = false;
			projectile.Stop();
			((EruptionProjectilePool)ProjectilePoolManager.Instance).isFinished = true;
		});
		projectile.OnHit.AddListener(delegate (Collider other) {
			if (!base.IsTarget(other)) { //other가 this.owner.TargetTag != other인지를 판별
				return;
			}
			if (isHit) //Target을 한 번만 때리고 종료
                return;
			#region Apply Damage
			isHit = true;
			Damage damage = new Damage(owner.attackDamage)
            {
				OriginPosition = projectile.transform.position,
            };
			other.SendMessage("OnDamaged", damage, SendMessageOptions.DontRequireReceiver); 
            #endregion
        });
	}
}
