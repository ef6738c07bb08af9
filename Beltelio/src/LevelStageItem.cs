/*
 * Base for stage items; StartLevel does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class LevelStageItem : MonoBehaviour {
	public virtual void StartLevel(Data data) {}
}
