/*
 * Sets a stage up when a level starts: it can override the scene's fog, recolour every material
 * under this object, and then start each listed item and ground.
 */
using UnityEngine;

public class LevelStage : MonoBehaviour {
	[Header("Fog")]
	public bool  overrideFogSettings = false;
	public bool  fogEnabled;
	public Color fogColor;
	public float fogDensity;

	[Header("Material")]
	public bool overrideStageMaterial = false;
	public Color addColor;
	public Color emissionColor;

	public LevelStageItem[] items;
	public LevelGround[] grounds;

	public void StartLevel(Data data) {
		// RenderSettings applies to the whole scene, so these fog values stay in place after this
		// stage until other code sets them again.
		if (overrideFogSettings) {
			RenderSettings.fog = fogEnabled;
			RenderSettings.fogColor = fogColor;
			RenderSettings.fogDensity = fogDensity;
		}
		if (overrideStageMaterial) {
			foreach (Renderer renderer in GetComponentsInChildren<Renderer>()) {
				foreach (Material material in renderer.materials) {
					material.SetColor("_AddColor", addColor);
					material.SetColor("_EmissionColor", emissionColor);
				}
			}
		}
		items.ForEach(item => item.StartLevel(data));
		grounds.ForEach(ground => ground.StartLevel());
	}
}
