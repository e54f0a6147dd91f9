/*
 * Fires the player's ray weapon automatically. Each frame it casts a 2D ray from sh along
 * transform.up, and once the frerate cooldown runs out it damages the enemy or boss that the ray
 * hits. Each shot raises the static fired event for the laser visuals and calls the plane's fire
 * effects. Cooldown and damage come from arrays indexed by plane_control.selected_plane.
 */
using UnityEngine;
[RequireComponent(typeof(Ray2D))]
public class raysight : MonoBehaviour
{
    // Start is called before the first frame update
    public int dis;
    public plane_control ps;
     public float frerate;
     public float starttime;
    public float[] Startime;
    public rayof r1,r2;
    public Transform sh;
    public delegate void fire_handler();
    public  static event fire_handler fired;
    public AudioSource sha,ads;
    public int dam;
    public int[] Dam;
    void Start()
    {    
        // This global Physics2D setting stops a ray from reporting a collider that it starts
        // inside.
        Physics2D.queriesStartInColliders = false;
        starttime = Startime[plane_control.selected_plane];
        dam = Dam[plane_control.selected_plane];
       
    }
    public static bool shoot = false;
   public RaycastHit2D info;
 boss_alien enemy_com;
    // Update is called once per frame
    void Update()
    {
        
       if(frerate>0)
       {
         // frerate counts down as the cooldown, and each shot resets it to starttime; for example,
         // 0.25 allows at most four shots a second.
         frerate -= Time.deltaTime;
       }
      
        info = Physics2D.Raycast(sh.position,transform.up,dis);
        if(frerate<=0 && info.collider != null && info.collider.CompareTag("enemy"))
        {
           fired();
            ps.fire();
            frerate = starttime;
            
                // An enemy already at 0 health or below takes no damage; only the ads sound plays.
                if (info.transform.GetComponent<enemy_health>().health <= 0)
                {
                     ads.Play();
                }
                else
                {
           info.transform.GetComponent<enemy_health>().takedamage(dam);
                    sha.Play();
                }
        }
        else if(info.collider != null && info.collider.CompareTag("boss") && frerate <=0)
        {
           
            Debug.Log("shoot boss1");
             fired();
            ps.fire();
            frerate = starttime;
                    // The boss branch uses enemy_com, which only set_enemy fills, so set_enemy
                    // must run after an object tagged "boss" exists.
                    if (enemy_com.health<=0)
                    {
                        ads.Play();
                        Debug.Log("shoot boss2");
                    }
                    else
                    {
                        enemy_com.takedamage(dam);
                        sha.Play();
                        Debug.Log("shoot boss");
                    }
            
            
        }


    }

    public void set_enemy()
    {
        enemy_com = GameObject.FindGameObjectWithTag("boss").GetComponent<boss_alien>();
    }

}
