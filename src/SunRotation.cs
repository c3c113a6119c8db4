/*
 * Spins the object about its Z axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class SunRotation : MonoBehaviour {
	public float rotationSpeed = 1;

	void Update () {
		rotateSun ();
	}

	void rotateSun ()
	{
		transform.localEulerAngles += Vector3.forward * rotationSpeed * Time.deltaTime;
	}
}
