/*
 * Opens the leaderboard panel by sliding its first child up from y -1000 to 0 after a 0.4 second
 * wait.
 */
using System.Collections;
using UnityEngine;

public class UiLeaderBoardWindow : MonoBehaviour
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
        // The ease lasts 1/WindowSpeed seconds, and LerpUnclamped lets it carry the panel past 0.
        yield return Ease.CoOutBack(1f / DataConstants.WindowSpeed, (f) =>
        {
            root.localPosition = new Vector3(0, Mathf.LerpUnclamped(-1000, 0, f), 0);
        });
        // The panel is pinned exactly at 0 once the ease ends.
        root.localPosition = new Vector3(0, 0, 0);
    }
}
