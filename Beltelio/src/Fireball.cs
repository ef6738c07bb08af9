using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Projectile that plays trail particles in flight and explosion particles on impact; Reset clears
/// the explosion state so the pooled instance can be reused.
/// </summary>
public class Fireball : Projectile, ICanExplode
{
    [SerializeField] private List<ParticleSystem> _trail;
    [SerializeField] private List<ParticleSystem> _explosion;
    
    public UnityEvent OnExplodeEnd { get; } = new();

    private Coroutine _explosionCoroutine;

    public override void ToggleEffect(bool isOn)
    {
        _trail.ForEach(ps =>
        {
            if (isOn) ps.Play();
            else ps.Stop();
        });
    }

    public void Explode()
    {
        _explosionCoroutine = StartCoroutine(CoPlayExplosionEffect());
    }

    private IEnumerator CoPlayExplosionEffect()
    {
        // Waits one frame before playing, so the explosion starts on the frame after the hit
        // rather than inside the collision callback.
        yield return null;
        
        _explosion.ForEach(ps => ps.Play());
    }
    
    protected override void Reset()
    {
        // Stops the explosion that Explode started, so a reused fireball does not play it.
        if (_explosionCoroutine != null) StopCoroutine(_explosionCoroutine);
        _explosion.ForEach(ps => ps.Stop());
        // Drops every listener, including the one bound at launch, so a reused fireball never
        // resets the previous projectile.
        OnExplodeEnd.RemoveAllListeners();
    }
}

public class FireballStrategy : ProjectileStrategy
{
    private bool _isMoving;
    private readonly Vector3 _moveDirection;
    
    private const int Speed = 10;
    private const float MaxTravelDistance = 50f;

    public FireballStrategy(Character owner, int direction) : base(owner, direction)
    {
        _moveDirection = new Vector3(direction, 0f, 0f);
    }

    public override void Launch(Projectile projectile)
    {
        var isHit = false;
        var startPos = projectile.transform.position;

        // Hit handling: on the owner's target the projectile stops and deals its hit, and resets
        // either when the struck object finishes exploding or at once if it cannot explode.
        projectile.OnHit.AddListener(other =>
        {
            // As the Eruption does, only the owner's target stops the fireball.
            if (!IsTarget(other))
            {
                return;
            }
            isHit = true;
            projectile.Stop();
            other.SendMessage("OnDamaged", new Damage(owner.attackDamage), SendMessageOptions.DontRequireReceiver);

            if (other.TryGetComponent<ICanExplode>(out var explodingComponent))
            {
                explodingComponent.OnExplodeEnd.AddListener(() => projectile.SendMessage("Reset"));

                explodingComponent.Explode();

                return;
            }
            
            projectile.SendMessage("Reset");
        });

        projectile.StartCoroutine(projectile.CoMoveInterval(_moveDirection * Speed, () =>
        {
            var travelledDistance = Vector3.Distance(startPos, projectile.transform.position);
            // Movement ends at 50 units from the launch point or on the first hit; at speed 10 the
            // range limit is reached after about 5 seconds of travel.
            var isDestroyed = travelledDistance >= MaxTravelDistance || isHit;

            return isDestroyed;
        }));
    }
}
