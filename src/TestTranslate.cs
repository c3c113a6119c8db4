/*
 * Moves the object right at speed units per second while enableMove is set, logging each step, and
 * snaps it back to where it started whenever enableReset is set.
 */
using UnityEngine;

public class TestTranslate : MonoBehaviour
{
    public float speed;
    public bool enableMove, enableReset;
    Vector3 startPosition;

    void Start()
    {
        startPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        translateOB();
    }

    float timer;

    void translateOB()
    {
        // The reset runs before the move, so with both flags on the object sits one step from its
        // start each frame, such as 0.04 units at speed 2 and deltaTime 0.02.
        if (enableReset)
        {
            transform.position = startPosition;
        }

        if (enableMove)
        {
            var speedx = speed * Time.deltaTime;
            Debug.LogWarning(speedx + "   deltaTime = " + Time.deltaTime);
            transform.position += Vector3.right * speedx;
        }
    }

}
