/*
 * Spins its object about the z axis at speed degrees per second.
 */
using UnityEngine;

public class planet_rotate : MonoBehaviour
{
    public float speed;
    

  
    void Update()
    {
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
