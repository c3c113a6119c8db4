/*
 * Holds an ordered set of waypoints, draws lines between neighbours in the editor, and hands out
 * an enumerator that cycles through them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BeePath : MonoBehaviour
{
	int currentIndex = 0;
	public Transform[] _transform;

	//path draw 
	void OnDrawGizmos ()
	{
		if (_transform.Length <= 1) {
			return;
		}
		for (int i = 1; i < _transform.Length; i++) {
			Gizmos.DrawLine (_transform [i - 1].position, _transform [i].position);		
		}
	}

	public IEnumerator<Transform> GetPath ()
	{

		if (_transform == null || _transform.Length <= 0) {
			yield break;		
		}

		if (_transform.Length == 1) {
			yield return _transform [0];
		} else {
			// With two or more waypoints this never ends, wrapping from the last index to 0;
			// currentIndex is a field, so every enumerator shares it.
			while (true) {
				yield return _transform [currentIndex];
				currentIndex++;
				if (currentIndex >= _transform.Length) {
					currentIndex = 0;
				}
			}
		}
	}
}
