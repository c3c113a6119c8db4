/*
 * Plays the fail sound and raises onGameEnd when the truck's trigger touches an object named
 * exactly "Brick".
 */
using UnityEngine;

public class TruckPhysics : MonoBehaviour
{

    public delegate void GameEnd();
    public static event GameEnd onGameEnd;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name.Equals("Brick"))
        {
            SoundManager.instance.PlaySound(Sounds.Fail, 1f);
            if (onGameEnd != null)
            {
                onGameEnd();
            }
        }
    }
}
