using UnityEngine;

public class UiCreditButton : UiButton
{
    private RectTransform _rectTransform;

    private Transform _buttonRoot;

    private Transform _creditRoot;

    /// <summary>
    /// The panel is this button's own rect; its first child is the button, its second the credit.
    /// It starts with the button shown.
    /// </summary>
    private void Start()
    {
        _rectTransform = (RectTransform)transform;
        _buttonRoot = transform.GetChild(0);
        _creditRoot = transform.GetChild(1);
        Hide();
    }

    public void OnOpen()
    {
        Show();
    }

    public void Hide()
    {
        // Shifts the panel right by half its width while the button is shown; Show moves it back
        // to the origin.
        _rectTransform.localPosition = new Vector3(_rectTransform.sizeDelta.x * 0.5f, 0, 0);
        _buttonRoot.gameObject.SetActive(true);
        _creditRoot.gameObject.SetActive(false);
    }

    public void Show()
    {
        _rectTransform.localPosition = new Vector3(0, 0, 0);
        _buttonRoot.gameObject.SetActive(false);
        _creditRoot.gameObject.SetActive(true);
    }
}
