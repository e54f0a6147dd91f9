using UnityEngine;

/// <summary>
/// On the player ship: touching an alien or the boss ends the run, shakes the camera and brings the
/// game-over panel in.
/// </summary>
public class destroy : MonoBehaviour
{
    public static bool dead;
    public shake sh;
    public gameover go;

    void Awake()
    {
        // A new game scene starts alive.
        dead = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("enemy") || other.CompareTag("boss"))
        {
            dead = true;
            sh.Shake();
            go.ShowGameOver();
        }
    }
}
