using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000022 RID: 34
public class CharacterUiHp : MonoBehaviour
{
    private Camera _camera;
    private RectTransform _rectTransform;
    private Character _character;
    private Image _frameImage;
    private Image _drainImage;
    private Image _fillImage;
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
        _camera = Camera.main;
        _rectTransform = (RectTransform)transform;
        _character = character;
        // Root holds the frame, the bar that drains behind, and the bar of the hp now.
        _root = transform.GetChild(0);
        var images = _root.GetComponentsInChildren<Image>(true);
        _frameImage = images[0];
        _drainImage = images[1];
        _fillImage = images[2];
        _drainImage.fillAmount = 1f;
        _fillImage.fillAmount = 1f;
        _target = character.transform;
        _hp = character.hp;
        _coSet = new ManualCoroutine(CoSet());
        _coHp = new ManualCoroutine();
    }

    /// <summary>
    /// The bar moves onto its character in 0.3 seconds; LateUpdate keeps it there after.
    /// </summary>
    private IEnumerator CoSet()
    {
        yield return Ease.CoLerp(0.3f, UpdatePosition);
    }

    /// <summary>
    /// Moves the bar the ratio of the way to its place over the character's head.
    /// </summary>
    private void UpdatePosition(float ratio)
    {
        var position = _camera.WorldToScreenPoint(_target.position + Vector3.up * 2f);
        _rectTransform.position = Vector3.Lerp(_rectTransform.position, position, ratio);
    }

    /// <summary>
    /// The front bar shows the hp at once; the bar behind drains to it after a short hold.
    /// </summary>
    private IEnumerator CoPlay()
    {
        var from = _drainImage.fillAmount;
        var to = _hp / _character.maxHp;
        _fillImage.fillAmount = to;
        yield return ManualCoroutine.CoWait(0.2f);
        yield return Ease.CoLerp(0.3f, from, to, (ratio) => _drainImage.fillAmount = ratio);
    }

    /// <summary>
    /// Update and LateUpdate run every frame while enabled, and LateUpdate runs after all Update
    /// calls.
    /// </summary>
    private void Update()
    {
        _coSet.MoveNext();
        if (_hp != _character.hp)
        {
            _hp = _character.hp;
            _coHp.Run(CoPlay());
        }
        _coHp.MoveNext();
    }

    private void LateUpdate()
    {
        if (_coSet.IsRunning == false)
        {
            UpdatePosition(1f);
        }
    }
}
