using UnityEngine;

/// <summary>
/// The game's camera manager (GameData.camera); gives static access to the main camera's resizer.
/// </summary>
public class CameraManager : MonoBehaviour
{
    /// <summary>
    /// The resizer on the main camera, set in Initialize.
    /// </summary>
    public static CameraResizer MainCamera { get; private set; }

    public void Initialize(Data data)
    {
        MainCamera = GetComponentInChildren<CameraResizer>();
    }
}
