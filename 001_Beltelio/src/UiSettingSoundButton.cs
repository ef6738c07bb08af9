using UnityEngine;
using UnityEngine.UI;

public class UiSettingSoundButton : UiButton
{
    [SerializeField] private Sprite _onSprite;
    [SerializeField] private Sprite _offSprite;
    [SerializeField] private Image _iconImage;
    [SerializeField] private Text _text;
    public void OnOpen(Data data)
    {
        SetIcon(data);
    }
    public void SetIcon(Data data)
    {
        // Only a volume of exactly 1 counts as on; any other value, including 0.5, shows OFF.
        _iconImage.sprite = data.user.volumeSe == 1f ? _onSprite : _offSprite;
        _text.text = data.user.volumeSe == 1f ? "ON" : "OFF";
    }
}
