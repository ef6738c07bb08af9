using UnityEngine;

public class LevelStagePlane : MonoBehaviour {
	public Transform      rotation;
	public MeshRenderer   renderer;
    /// <summary>
    /// Not serialized, so it is only set at runtime.
    /// </summary>
    private Material      _material;
    public void Update() {}
}
