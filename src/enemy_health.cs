using UnityEngine;

/// <summary>
/// On each alien: starts with the current alien health; its death adds an alien point to the run.
/// </summary>
public class enemy_health : MonoBehaviour
{
    public int health;

    void Awake()
    {
        health = procedual_map.alien_health;
    }

    public void takedamage(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            FindObjectOfType<score>().ap++;
            // Lets the next loop raise alien health.
            procedual_map.alien_ok = true;
            Destroy(gameObject);
        }
    }
}
