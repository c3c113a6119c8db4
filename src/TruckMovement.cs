/*
 * Drives the truck to the right under player control, builds a distance-based score, and sends the
 * truck back to the left once it passes just beyond the right edge of the screen. Each frame it
 * moves according to the shared GlobalValues.isAccelrating flag and then checks whether the level
 * is complete, raising onLevelCompleted when it is. TruckPhysics.onGameEnd sets the score to zero
 * and moves the truck back, and GlobalValues.onRestart returns the truck to its start.
 */
using UnityEngine;

public class TruckMovement : MonoBehaviour
{
    public float maxSpeed, accelration, breakPower;
    private float speed;
    private int scoreOffset;


    private GameObject bkTyre, frntTyre;
    public delegate void LevelCompleted();
    public static event LevelCompleted onLevelCompleted;
    private bool enableMove;
    [SerializeField]
    private float start_Y;
    private float end_X;
    private float rotationSpeed = -200, start_X = -9f;
    void OnEnable()
    {
        TruckPhysics.onGameEnd += GameEnd;
        GlobalValues.onRestart += ResetTruckPosition;
    }

    void OnDisable()
    {
        TruckPhysics.onGameEnd -= GameEnd;
        GlobalValues.onRestart -= ResetTruckPosition;
    }
    void GameEnd()
    {
        speed = 0; scoreOffset = 0;
        GlobalValues.currentScore = 0;
        transform.localPosition = new Vector3(start_X, start_Y, 0);
    }

    void Start()
    {
        speed = 0;
        scoreOffset = 0;
        // Screen x at 1.05 times the width becomes a world x, which puts the finish line slightly
        // past the right edge.
        end_X = Camera.main.ScreenToWorldPoint(Vector3.right * 1.05f * Screen.width).x;
        bkTyre = transform.GetChild(2).gameObject;
        frntTyre = transform.GetChild(3).gameObject;
        ResetTruckPosition();
    }

    void ResetTruckPosition()
    {
        scoreOffset = 0;
        transform.localPosition = new Vector3(start_X, start_Y, 0);
    }
    void Update()
    {
        TranslateTruck();
        CheckLevelCompleted();

    }


    void TranslateTruck()
    {
        // Speed drops to zero while the game is paused, so the truck starts from rest after
        // unpausing.
        if (Time.timeScale == 0)
        {
            speed = 0;
            return;
        }
        if (GlobalValues.isAccelrating)
        {
            // enableMove switches on at the first press and stays on after release, so the truck
            // coasts and slows by breakPower rather than stopping. Only level completion clears
            // it.
            enableMove = true;
        }
        if (GlobalValues.isAccelrating && enableMove)
        {
            // For example, accelration 5 at deltaTime 0.02 adds 0.1 per frame until maxSpeed caps
            // it.
            speed += accelration * Time.deltaTime;
            if (speed > maxSpeed)
            {
                speed = maxSpeed;
            }
        }
        else
        {
            if (speed > 0)
            {
                speed -= breakPower * Time.deltaTime;
                if (speed < 0) speed = 0;
            }
        }
        if (enableMove)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
            UpdateScore();
        }

    }
    void CheckLevelCompleted()
    {
        if (transform.localPosition.x > end_X)
        {
            speed = 0;
            enableMove = false;
            if (onLevelCompleted != null)
            {
                onLevelCompleted();
            }
            // The score reached so far is kept as an offset, so the score keeps growing across
            // levels instead of falling back when the truck returns to start_X.
            scoreOffset = GlobalValues.currentScore;
            transform.localPosition = new Vector3(start_X, start_Y, 0);
        }
    }

    void UpdateScore()
    {
        // The score is the distance from start_X in hundredths: x of -6.5 with start_X -9 gives
        // 250, plus the offset.
        GlobalValues.currentScore = scoreOffset + Mathf.RoundToInt((transform.localPosition.x - start_X) * 100);
        if (GlobalValues.currentScore >= GlobalValues.bestScore)
        {
            GlobalValues.bestScore = GlobalValues.currentScore;
        }
    }
}
