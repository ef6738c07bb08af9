using UnityEngine;

/// <summary>
/// This class groups user, game, level and input data so they can be passed around as one object.
/// </summary>
public class Data
{
    public UserData user;
    public GameData game;
    public LevelData level;
    public InputData input;

    public void StartGame()
    {
    }

    public void StartLevel()
    {
    }
}
