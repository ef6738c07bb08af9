/*
 * Contract for explodable objects: Explode triggers it, and OnExplodeEnd exposes an end event.
 */
using UnityEngine.Events;

public interface ICanExplode
{
    UnityEvent OnExplodeEnd { get; }
    void Explode();
}
