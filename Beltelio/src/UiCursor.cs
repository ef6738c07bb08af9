/*
 * Keeps an on-screen cursor on the mouse each frame, shown only while the data reports play and
 * swapped between pressed and released images by the left button.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UiCursor : MonoBehaviour
{
    [SerializeField]
    private GameObject _root;

    [SerializeField]
    private Image _pointerUpImage;

    [SerializeField]
    private Image _pointerDownImage;

    private Data _data;
    private ManualCoroutine _coroutine;
    private RectTransform _rectTransform;

    public void Initialize(Data data)
    {
        _data = data;
        _coroutine = new ManualCoroutine();
        _rectTransform = transform.GetChild(0).GetComponent<RectTransform>();
    }

    private void Update()
    {
        // All of CoCursor's work runs before its yield break, on the call Execute makes.
        _coroutine.Execute(() => CoCursor());
    }

    private IEnumerator CoCursor()
    {
        _root.SetActive(_data.IsPlaying());
        Vector2 position = Input.mousePosition;
        float scale = _rectTransform.localScale.x;
        float width = scale * _rectTransform.rect.width;
        // These are the child's widths left and right of the root's pivot. For example, with scale
        // 1, width 100 and child x 0, each is 50.
        float restLeft = -_rectTransform.localPosition.x + width * 0.5f;
        float restRight = _rectTransform.localPosition.x + width * 0.5f;
        // The x is clamped so the child stays on screen. On a 1920-wide screen with restRight 50,
        // a mouse x of 1900 becomes 1870.
        if (Screen.width - restRight < position.x)
        {
            // The y is raised by the child's height, and the whole vector is then multiplied by
            // the scale.
            _root.transform.position = (new Vector2(Screen.width - restRight, position.y + _rectTransform.rect.height)) * scale;
        }
        else if (position.x < restLeft)
        {
            _root.transform.position = (new Vector2(restLeft, position.y + _rectTransform.rect.height)) * scale;
        }
        else
        {
            _root.transform.position = (new Vector2(position.x, position.y + _rectTransform.rect.height)) * scale;
        }
        _pointerUpImage.gameObject.SetActive(Input.GetMouseButton(0) == false);
        _pointerDownImage.gameObject.SetActive(Input.GetMouseButton(0));
        yield break;
    }
}
