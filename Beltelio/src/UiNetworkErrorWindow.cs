/*
 * Opens the network error panel by sliding its first child down from y +1000 to 0 after a 0.4
 * second wait.
 */
using System.Collections;
using UnityEngine;

public class UiNetworkErrorWindow : MonoBehaviour
{
    /// <summary>
    /// Called by the button the scene wires to it.
    /// </summary>
    public void Open()
    {
        StartCoroutine(CoOpen(MainManager.instance.data));
    }

    public IEnumerator CoOpen(Data data)
    {
        Transform root = gameObject.transform.GetChild(0);
        yield return new WaitForSeconds(0.4f);
        // The ease lasts 1/WindowSpeed seconds, and LerpUnclamped lets the overshoot carry the
        // panel below 0 before it settles.
        yield return Ease.CoOutBack(1f / DataConstants.WindowSpeed, (f) =>
        {
            root.localPosition = new Vector3(0, Mathf.LerpUnclamped(1000, 0, f), 0);
        });
        // The panel ends exactly at 0, whatever value the ease last sampled.
        root.localPosition = new Vector3(0, 0, 0);
    }

    private IEnumerator CoScale()
    {
        yield return null;
    }
}
