/*
 * Clamps the main camera's orthographic zoom range to 5 through 7, writing each bound only when it
 * differs.
 */
using UnityEngine;

public class PlayerUtil : MonoBehaviour {
	public static void StayAway() {
		CameraResizer mainCamera = CameraManager.MainCamera;
		if (mainCamera.minOrthographicSize != 5f)
			mainCamera.minOrthographicSize = 5f;
		if (mainCamera.maxOrthographicSize != 7f)
			mainCamera.maxOrthographicSize = 7f;
	}
}
