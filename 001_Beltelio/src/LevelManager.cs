using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
	/// <summary>
	/// Both flags are set in the Inspector; they control how levels are created from the list.
	/// </summary>
	[SerializeField] private bool             _loadPrefab;
	[SerializeField] private bool             _instantiate;
	                 private LevelList        _levelList;
	                 /// <summary>
	                 /// Kept alongside the level list rather than serialized, so it only exists at
	                 /// runtime.
	                 /// </summary>
	                 private int              _maxLevel;
	public void Initialize(Data data) {}
	public void StartLevel(Data data) { }
	public Level GetLevelPrefab(int levelIndex) { return null; }
}
