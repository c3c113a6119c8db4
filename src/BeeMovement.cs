/*
 * Flies the object along the looping waypoints from BeePath. Start places it on the first waypoint
 * and advances the enumerator. Update then moves toward the current target and, within tolerance,
 * advances again. A target whose name contains "1" is jumped to at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BeeMovement : MonoBehaviour
{
	public BeePath beePath;
	IEnumerator<Transform> current;
	public float speed = 1f;
	public float tolrance = 0.1f;

	void Start ()
	{
		current = beePath.GetPath ();

		if (current.Current != null) {
				transform.localPosition = current.Current.transform.localPosition;	
		} else {
			current.MoveNext();
			transform.localPosition = current.Current.transform.localPosition;
		}

		current.MoveNext ();
	}

	void Update(){
		transform.localPosition = Vector3.MoveTowards (transform.localPosition, current.Current.localPosition, speed * Time.deltaTime);
		// Compares squared distance against the squared tolerance, e.g. tolerance 0.1 means within
		// 0.01.
		if (Vector3.SqrMagnitude (transform.localPosition - current.Current.transform.localPosition) < tolrance * tolrance) {
			current.MoveNext();
			if(current.Current.name.Contains("1")){
				transform.localPosition = current.Current.transform.localPosition;
			}
		}
	}
}
