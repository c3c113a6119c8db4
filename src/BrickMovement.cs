/*
 * Moves a brick up and down between two local Y limits after an optional delay. It starts at the
 * upper limit when startYIndex is 0, otherwise at the lower one, and OnEnable resets that position
 * each time.
 */
using UnityEngine;

public class BrickMovement : MonoBehaviour {
	public float startDelay;
	public int startYIndex;
	Vector2 startPosition;
	public float[] position_Limmit; //0 - upper limit , 1 - lower limit
	public float speed = 1; 
	int direction = 1;

	void Start () {
				// Speeds above 0.8 lose 0.2, e.g. 1 becomes 0.8.
				speed = speed > 0.8f ? speed - 0.2f : speed;
		}

		void OnEnable () {
			startPosition.x = transform.localPosition.x;
			startPosition.y = startYIndex == 0 ? position_Limmit [0] : position_Limmit [1];
			transform.localPosition = startPosition;
	}

	void Update () {		
			if (startDelay <= 0) {
					TranslateBrick ();
		} else
						startDelay -= Time.deltaTime;
	}

	void TranslateBrick ()
	{
		transform.Translate (Vector3.up * direction * speed * Time.deltaTime);

		// Turns to -1 once y passes the upper limit while rising, and to 1 once it drops below the
		// lower limit while falling.
		direction = (direction > 0) ? (transform.localPosition.y > position_Limmit [0] ? -1 : direction) : ((direction < 0) ? (transform.localPosition.y < position_Limmit [1] ? 1: direction) : direction);
	}
}
