/*
 * Spawns a copy of env at inst whenever the object named "normal plane green" enters this trigger.
 */
using UnityEngine;

public class satrtcreater : MonoBehaviour
{
   public Transform inst;
   public GameObject env;
     void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name=="normal plane green")
        {
            Debug.Log("yes");
            Instantiate(env, inst.position,Quaternion.identity);
        }
    }

   

}
