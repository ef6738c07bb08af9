using System.Collections;
using UnityEngine;

public class UiSettingWindow : MonoBehaviour
{
    [SerializeField] private UiSettingSoundButton _soundButton;
    [SerializeField] private UiSettingVibrationButton _vibrationButton;
    [SerializeField] private UiButton _closeButton;
    private Data _data;

    /// <summary>
    /// Scales the window's first child from its current y scale up to 1, applied uniformly on all
    /// axes.
    /// </summary>
    public IEnumerator CoOpen(Data data)
    {
        _data = data;
        _soundButton.OnOpen(data);
        _vibrationButton.OnOpen(data);
        Transform root = transform.GetChild(0);
        float from = root.transform.localScale.y;
        float to = 1;
        yield return Ease.CoOutBack(0.5f, (ratio) =>
        {
            root.transform.localScale = Vector3.one * Mathf.Lerp(from, to, ratio);
        });
    }

    /// <summary>
    /// Each toggle is applied at once (sound through the SoundManager, vibration through the
    /// SystemService) and saved with the user data; closing shrinks the window back for the next
    /// open.
    /// </summary>
    private void Update()
    {
        if (_soundButton.justClicked)
        {
            _data.user.sound = !_data.user.sound;
            _data.game.system.SoundManager.SetEnableSound(_data.user.sound);
            _data.user.Save();
            _soundButton.SetIcon(_data);
        }
        if (_vibrationButton.justClicked)
        {
            _data.user.vibration = !_data.user.vibration;
            _data.game.system.SetEnableVibration(_data.user.vibration);
            _data.user.Save();
            _vibrationButton.SetIcon(_data);
        }
        if (_closeButton.justClicked)
        {
            transform.GetChild(0).localScale = Vector3.zero;
            gameObject.SetActive(false);
        }
    }
}
