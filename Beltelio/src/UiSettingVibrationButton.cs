/*
 * Shows the user's vibration option as an on or off sprite with an ON or OFF label, set on open
 * and again by the settings window after each toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiSettingVibrationButton : UiButton
{
    [SerializeField] private Image _iconImage;
    [SerializeField] private Text _text;
    [SerializeField] private Sprite _onSprite;
    [SerializeField] private Sprite _offSprite;
    public void OnOpen(Data data)
    {
        SetIcon(data);
    }
    public void SetIcon(Data data)
    {
        // Icon and label both follow the vibration option.
        _iconImage.sprite = data.user.vibration ? _onSprite : _offSprite;
        _text.text = data.user.vibration ? "ON" : "OFF";
    }
}
