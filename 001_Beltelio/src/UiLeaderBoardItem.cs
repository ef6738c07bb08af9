using UnityEngine;
using UnityEngine.UI;

public class UiLeaderBoardItem : MonoBehaviour
{
    /// <summary>
    /// Receives one leaderboard row: rank, player name and win count.
    /// </summary>
    public void Set(int rank, string name, int win)
    {
    }
}
