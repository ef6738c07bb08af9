/*
 * A component with setup, level-start and update methods that take the game data.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour
{
    public void Initialize()
    {        
    }

    public void StartLevel(Data data)
    {
    }

    public void UpdateEvent(Data data)
    {
    }
}
