/*
 * Scrolls the object left at cloudSpeed and, once local x passes -positionLimits, wraps it to
 * +positionLimits so it loops.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {
	public float cloudSpeed;
	public int positionLimits = 500;
		
	void Update () {
		transform.Translate(Vector3.left * Time.deltaTime * cloudSpeed);
		if (transform.localPosition.x < -positionLimits) {
			Vector3 newPos = transform.localPosition;
			newPos.x = positionLimits;
			transform.localPosition = newPos;
		}
	}
}
