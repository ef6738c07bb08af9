/// <summary>
/// Holds shared manager references; the fields are public, so any holder can reassign them.
/// </summary>
public class GameData
{
    public bool initialize;             // 0x10
    public CameraManager camera;        // 0x18
    public LevelManager level;          // 0x20
    public Beltelio.HyperCasual.SystemService system; // 0x28
    public Beltelio.ScalabilityAdWrapper adWrapper; // 0x30
    public DebugManager debug;          // 0x38
    public AdData ad;                   // 0x40
    public bool unityEditor;            // 0x48
}
