using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterUiHp : MonoBehaviour
{
    private Camera _camera;
    private RectTransform _rectTransform;
    private Character _character;
    private Image _image1;
    private Image _image2;
    private Image _image3;
    private ManualCoroutine _coSet;
    private ManualCoroutine _coHp;
    private Transform _root;
    /// <summary>
    /// Keeps its own hp value, separate from Character.hp.
    /// </summary>
    private float _hp;
    private Transform _target;

    /// <summary>
    /// Binds this bar to one character and also needs the shared Data, unlike the name label.
    /// </summary>
    public void Set(Data data, Character character)
    {
    }

    private IEnumerator CoSet()
    {
        return default;
    }

    private void UpdatePosition(float ratio)
    {
    }

    private IEnumerator CoPlay()
    {
        return default;
    }

    /// <summary>
    /// Update and LateUpdate run every frame while enabled, and LateUpdate runs after all Update
    /// calls.
    /// </summary>
    private void Update()
    {
    }

    private void LateUpdate()
    {
    }
}
