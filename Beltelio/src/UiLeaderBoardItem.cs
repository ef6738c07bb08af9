/*
 * Fills one leaderboard row, writing the rank, name and win count into three serialized text
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiLeaderBoardItem : MonoBehaviour
{
    [SerializeField] private Text _rankText;
    [SerializeField] private Text _nameText;
    [SerializeField] private Text _winText;
    public void Set(int rank, string name, int win)
    {
        _rankText.text = rank.ToString();
        _nameText.text = name;
        _winText.text = win.ToString();
    }
}
