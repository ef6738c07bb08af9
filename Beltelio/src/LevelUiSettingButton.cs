using Beltelio;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown while a level is played; a click opens the setting window. Hidden while the reward
/// window is open and shown again with the skill preview after it, as the level number is.
/// </summary>
public class LevelUiSettingButton : UiButton
{
    Transform _root;
    [SerializeField] private UiSettingWindow _window;
    private Data _data;

    public void StartLevel(Data data)
    {
        _data = data;
        _root = transform;
        _root.gameObject.SetActive(true);
    }

    public void StartSkillPreview()
    {
        _root.gameObject.SetActive(true);
    }

    public void OnOpenReward()
    {
        _root.gameObject.SetActive(false);
    }

    private new void Update()
    {
        base.Update();
        if (justClicked && !_window.gameObject.activeSelf)
        {
            _window.gameObject.SetActive(true);
            _window.StartCoroutine(_window.CoOpen(_data));
        }
    }
}
