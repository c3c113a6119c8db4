/*
 * Each frame sets the main camera's orthographic size against a 1.5 aspect reference and raises
 * the camera by half the size change.
 */
using UnityEngine;

public class CameraPixelPerfect : MonoBehaviour {
	float refRatio = 1.5f;
	float refOrthoSize = 6.8f;

	void Update () {
		float viewportRatio = ((float)Screen.width / Screen.height);
		float orthoSize = refOrthoSize * (refRatio / viewportRatio); 
		Camera.main.orthographicSize = orthoSize;
		// E.g. aspect 0.75 gives size 13.6 and y 3.4.
		transform.position = Vector3.up * (orthoSize - refOrthoSize)/2f + Vector3.forward *(-10);
	}
}
