/// <summary>
/// The player's win over an enemy (data.playerWin).
/// </summary>
public class PlayerWin
{
    public Enemy enemy;

    public void StartWin(Enemy enemy)
    {
        this.enemy = enemy;
    }
}
