using System;
using UnityEngine;

/// <summary>
/// Forwards the 2D trigger-exit message to a delegate.
/// </summary>
public class OnTriggerExit2DListener : MonoBehaviour
{
    public Action<Collider2D> onTriggerExit2D;

    private void OnTriggerExit2D(Collider2D other)
    {
        onTriggerExit2D?.Invoke(other);
    }
}
