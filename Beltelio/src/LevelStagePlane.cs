using UnityEngine;

public class LevelStagePlane : MonoBehaviour {
	public Transform      rotation;
	public MeshRenderer   renderer;
    /// <summary>
    /// Not serialized, so it is only set at runtime.
    /// </summary>
    private Material      _material;
    /// <summary>
    /// The propeller's turn, in degrees a second.
    /// </summary>
    private const float RotationSpeed = 720f;
    public void Update() {
        rotation.Rotate(0f, 0f, RotationSpeed * Time.deltaTime);
    }
}
