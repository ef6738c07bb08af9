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
	[SerializeField] private LevelUi          _ui;
	                 private ManualCoroutine  _coroutine;
	public LevelUi ui => _ui;
	public void Initialize(Data data) {
		_levelList = FindObjectOfType<LevelList>();
		_maxLevel = _levelList.names.Count;
		_ui.rewardSkill.Initialize(data);
		_ui.userSkill.Initialize();
		_ui.cursor.Initialize(data);
	}
	/// <summary>
	/// Game start, once before the first level (MainManager.CoStartGame).
	/// </summary>
	public void ManualStart(Data data) {
		data.StartGame();
	}
	public void StartLevel(Data data) {
		data.StartLevel();
		// How many times the list has been played through; past the last level it starts over.
		data.level.levelLoopCount = data.user.level / _maxLevel;
		Level prefab = GetLevelPrefab(data.user.level);
		Level level = _instantiate ? Instantiate(prefab, transform) : prefab;
		level.gameObject.SetActive(true);
		data.level.root = level;
		data.level.ui = _ui;
		_ui.StartLevel(data);
		_coroutine = new ManualCoroutine(level.CoStartLevel(data));
	}
	/// <summary>
	/// Past the last level the list starts over.
	/// </summary>
	public Level GetLevelPrefab(int levelIndex) {
		string levelName = _levelList.names[levelIndex % _maxLevel];
		if (_loadPrefab) {
			return Resources.Load<Level>(levelName);
		}
		return _levelList.transform.Find(levelName).GetComponent<Level>();
	}
	/// <summary>
	/// Called by InputManager each time a pointer event was recorded into data.input.
	/// </summary>
	public void Input(Data data) {}
	// MainManager drives these once a frame; they are not Unity message names, so the engine
	// does not call them a second time.
	public void ManualUpdate(Data data) {
		if (data.level.root == null) {
			return;
		}
		if (_coroutine.MoveNext() == false) {
			// The level run has ended: a clear has advanced data.user.level, a fail or a retry
			// keeps it, so the next or the same level takes the old one's place.
			if (_instantiate) {
				Destroy(data.level.root.gameObject);
			}
			StartLevel(data);
			_coroutine.MoveNext();
		}
		data.level.root.ManualUpdate(data);
	}
	public void ManualFixedUpdate(Data data) {
		if (data.level.root == null) {
			return;
		}
		data.level.root.ManualFixedUpdate(data);
	}
	public void ManualLateUpdate(Data data) {
		if (data.level.root == null) {
			return;
		}
		data.level.root.ManualLateUpdate(data);
	}
}
