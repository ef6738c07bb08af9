using System.Collections;
using UnityEngine;

public class UiSettingWindow : MonoBehaviour
{
    /// <summary>
    /// Scales the window's first child from its current y scale up to 1, applied uniformly on all
    /// axes.
    /// </summary>
    public IEnumerator CoOpen(Data data)
    {
        Transform root = transform.GetChild(0);
        float from = root.transform.localScale.y;
        float to = 1;
        yield return Ease.CoOutBack(0.5f, (ratio) =>
        {
            root.transform.localScale = Vector3.one * Mathf.Lerp(from, to, ratio);
        });
    }
}
