using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000020 RID: 32
public class CharacterUiCharacterName : MonoBehaviour
{
    private Camera _camera;
    private RectTransform _rectTransform;
    private Character _character;
    private ManualCoroutine _coSet;
    private Transform _target;
    private Transform _root;

    /// <summary>
    /// Binds this label to one character, and the private fields hold per-character state.
    /// </summary>
    public void Set(Character character)
    {
        _camera = Camera.main;
        _rectTransform = (RectTransform)transform;
        _character = character;
        _root = transform.GetChild(0);
        _root.GetComponentInChildren<Text>().text = character.name;
        _target = character.transform;
        _coSet = new ManualCoroutine(CoSet());
    }

    /// <summary>
    /// The label moves onto its character in 0.3 seconds; LateUpdate keeps it there after.
    /// </summary>
    private IEnumerator CoSet()
    {
        yield return Ease.CoLerp(0.3f, UpdatePosition);
    }

    /// <summary>
    /// Moves the label the ratio of the way to its place just over the hp bar.
    /// </summary>
    private void UpdatePosition(float ratio)
    {
        var position = _camera.WorldToScreenPoint(_target.position + Vector3.up * 2.4f);
        _rectTransform.position = Vector3.Lerp(_rectTransform.position, position, ratio);
    }

    /// <summary>
    /// Update and LateUpdate are Unity messages, called every frame while the component is enabled.
    /// </summary>
    private void Update()
    {
        _coSet.MoveNext();
    }

    private void LateUpdate()
    {
        if (_coSet.IsRunning == false)
        {
            UpdatePosition(1f);
        }
    }
}
