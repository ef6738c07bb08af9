/// <summary>
/// Whether the game's goal is completed (data.gameIncompleteStatus).
/// </summary>
public class GameIncompleteStatus
{
    public bool isCompleted;
    public bool isNotCompleted => !isCompleted;
}
