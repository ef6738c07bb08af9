/*
 * Sets the time scale and scales the fixed physics step with it.
 */
using UnityEngine;

public class TimeUtil : MonoBehaviour
{
    public static void SetTimeScale(float timeScale)
    {
        Time.timeScale = timeScale;
        // Scale 0.5 gives 0.01.
        Time.fixedDeltaTime = 0.02f * timeScale;
    }
}
