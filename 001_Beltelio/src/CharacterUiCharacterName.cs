using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterUiCharacterName : MonoBehaviour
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
    }

    private IEnumerator CoSet()
    {
        return default;
    }

    private void UpdatePosition(float ratio)
    {
    }

    /// <summary>
    /// Update and LateUpdate are Unity messages, called every frame while the component is enabled.
    /// </summary>
    private void Update()
    {
    }

    private void LateUpdate()
    {
    }
}
