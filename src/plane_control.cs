/*
 * Drives the player plane. It flies upward at a fixed speed, and left and right flags, set by the
 * lbo, rbo, lfal and rfal handlers, choose its sideways velocity. Awake picks the sprite, collider
 * and turn speed from the plane index saved under "plane". Update and FixedUpdate both apply the
 * movement while the shared destroy.dead flag is false. After death the plane is held at pos on
 * each physics step and the banner ad is hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class plane_control : MonoBehaviour
{
    Rigidbody2D rb;
    public float speed;
    float turn_speed;
    public Transform pos;
    Animator anim;
    public Transform pos1;
    public Transform pos2;
    public GameObject bul;
    public ParticleSystem muz1,muz2;
    public static int selected_plane = 0;
    

    public Sprite[] planes;
    public float[] Turnsped;
    public SpriteRenderer plane,lplane ;
    public static bool insta;
    public float xleft,xright;
    float x_pos;
    public static float insvel;
    public Collider2D p1,p2;
    bool banner_shown;
    
    private void Awake()
    {
        selected_plane = PlayerPrefs.GetInt("plane");
        // Indices 0 to 2 use the plane renderer and collider p1, and any higher index uses lplane
        // and p2. So planes and Turnsped need an entry for every index that can be saved.
        if (selected_plane <= 2)
        {
            plane.sprite = planes[selected_plane];
            p1.enabled = true; 
        }
        else
        {
            lplane.sprite = planes[selected_plane];
            p2.enabled = true;
        }
       
        turn_speed = Turnsped[selected_plane];
            anim = GetComponentInChildren<Animator>();
       
            
        
        rb = GetComponent<Rigidbody2D>();
        // Gravity is zeroed so that the only vertical motion is the upward speed set on each
        // frame.
        rb.gravityScale = 0;
        transform.position = pos.position;
        Debug.Log("ok");
    }
    private void Start()
    {
        
        // The banner shows only once, when ready and "noads" has not been bought; banner_shown
        // stops repeated calls.
        if (!banner_shown && Enhance.IsBannerAdReady() && PlayerPrefs.GetInt("noads")<1)
        {
            Enhance.ShowBannerAdWithPosition(Enhance.Position.BOTTOM_CENTER);
            banner_shown = true;
        }
    }


    // Update is called once per frame
    public bool r,l;
    void Update()
    {
        Debug.Log("ok");
        if (!destroy.dead)
        {
            x_pos = transform.position.x;
            // The clamp runs before the velocity is set, so any drift past xleft or xright from
            // the last physics step is pulled back here.
            x_pos = Mathf.Clamp(x_pos, xleft, xright);
            transform.position = new Vector3(x_pos, transform.position.y, transform.position.z);
            rb.velocity = Vector2.up * speed;
            Debug.Log("start");
            // When r and l are both true, none of these branches runs, so the sideways velocity
            // from the previous step is kept.
            if (r && !l)
            {
                right();
            }
            else if (!r && l)
            {
                left();
            }
            else if (!r && !l)
            {
                still();
            }
            if (!banner_shown && Enhance.IsBannerAdReady() && PlayerPrefs.GetInt("noads")<1)
            {
                Enhance.ShowBannerAdWithPosition(Enhance.Position.BOTTOM_CENTER);
                banner_shown = true;
            }

        }
        else
        {
            // The banner is hidden after death; banner_shown stays true, so it is not shown again
            // while this object lives.
            if (banner_shown)
            {
                Enhance.HideBannerAd();
            }
        }
    }
    float h;
    private void FixedUpdate()
    {
        Debug.Log("run");
        if (!destroy.dead)
        {
            rb.velocity = Vector2.up * speed;
            Debug.Log("start");
            if (r && !l)
            {
                right();
            }
            else if (!r && l)
            {
                left();
            }
            else if (!r && !l)
            {
                still();
            }
        }
        else
        {
            transform.position = pos.position;
        }
    }
    public void left()
    {
       
        rb.velocity = new Vector2(-turn_speed ,rb.velocity.y);
        Debug.Log("left");
    }
    public void right()
    {
        
        rb.velocity = new Vector2(turn_speed, rb.velocity.y);
        Debug.Log("right");
    }
    public void still()
    {
        Debug.Log("still");
        rb.velocity = new Vector2(0, rb.velocity.y);
       
    }


    public void fire()
    {
        Debug.Log("fire");

        // fire only plays the shoot trigger and both muzzle effects; hit testing is done by the
        // caller.
        anim.SetTrigger("shoot");
        muz1.Play();
        muz2.Play();

    }

    public void lbo()
    {
        // Pressing one direction clears the other, so these handlers never leave both flags set.
        l = true;
        r = false;
    }
    public void rbo()
    {
        r = true;
        l = false;
    }
    public void lfal()
    {
        // Releasing clears only its own flag, so releasing left after right was pressed leaves r
        // set.
        l = false;
    }
    public void rfal()
    {
        r = false;
    }

}
