using System.Collections;
using UnityEngine;

public class UiLeaderBoardWindow : MonoBehaviour
{
    public IEnumerator CoOpen(Data data)
    {
        Transform root = gameObject.transform.GetChild(0);
        yield return new WaitForSeconds(0.4f);
        // Slides the first child up from -1000 with an ease-back curve; the final assignment makes
        // it land exactly at 0 whatever f reached.
        for (float f = 0; f <= 1; f += Time.deltaTime * DataConstants.WindowSpeed)
        {
            root.localPosition = new Vector3(0, TweenEaseBack.Run(-1000, 0, f), 0);
            yield return null;
        }
        root.localPosition = new Vector3(0, 0, 0);
    }
}
