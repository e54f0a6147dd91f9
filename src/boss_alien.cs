using UnityEngine;

/// <summary>
/// On each boss prefab: health is set on the prefab; the boss is removed when it reaches zero.
/// </summary>
public class boss_alien : MonoBehaviour
{
    public int health;

    public void takedamage(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
