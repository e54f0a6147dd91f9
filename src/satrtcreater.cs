using UnityEngine;

/// <summary>
/// Spawns the next environment piece at inst when the player ship enters this trigger.
/// </summary>
public class satrtcreater : MonoBehaviour
{
   public Transform inst;
   public GameObject env;
     void OnTriggerEnter2D(Collider2D d)
    {
        // The same exact-name check on "normal plane green" as in procedual_map.
        if(d.name=="normal plane green")
        {
            Debug.Log("yes");
            Instantiate(env, inst.position,Quaternion.identity);
        }
    }

   

}
