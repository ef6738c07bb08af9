/// <summary>
/// The game modes in force (data.gameStatus).
/// </summary>
public class GameStatus
{
    public string[] modes = new string[0];
    public bool isLed;

    public void AppendModeIfFaster(string[] modes)
    {
    }
}
