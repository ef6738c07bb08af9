/*
 * Shows the user's sound option as an on or off sprite with an ON or OFF label, set on open and
 * again by the settings window after each toggle.
 */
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
        // Icon and label both follow the sound option.
        _iconImage.sprite = data.user.sound ? _onSprite : _offSprite;
        _text.text = data.user.sound ? "ON" : "OFF";
    }
}
