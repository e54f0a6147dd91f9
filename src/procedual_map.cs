/*
 * Ends a lap when the object named "normal plane green" enters this trigger. After a one second
 * pause with plane_control.insta set, the plane is moved back to start_point and its speed grows
 * by increase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class procedual_map : MonoBehaviour
{
    public Transform start_point;
    public plane_control Speed;
    public float increase;
   
    public static int alien_health = 1;
    public static bool alien_ok;
    
        void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name=="normal plane green")
        {
        Debug.Log("have reached");
        StartCoroutine(end(other.transform));
        }
    }

    IEnumerator end(Transform pl)
    {
        if (alien_ok)
        {
             // alien_health rises by one per lap only when alien_ok was set, and clearing the flag
             // makes each set count once.
             alien_health++; 
            alien_ok = false;
            
        }
        plane_control.insta = true;
       
            yield return new WaitForSeconds(1f);
        plane_control.insta = false;
        pl.transform.position = start_point.position;
        Speed.speed += increase;
     }
    
}
