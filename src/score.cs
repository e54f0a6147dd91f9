/*
 * Keeps the run's score and money. While the shared destroy.dead flag is false, the score counts
 * up on a timer. The saved high score is raised whenever the score passes it. On death, the run's
 * alien points ap are added once to the saved money.
 */
using UnityEngine;
using TMPro;

public class score : MonoBehaviour
{
    public destroy ds;
    private float money;  
    public  TextMeshProUGUI Score;
     public int sc;
    public float ap;
    public TextMeshProUGUI highscore, al, Score1;
    private bool stopcollect;
    public static int numlife = 0;
    public GameObject restat, revive;
    public gameover go;
    float tick = 1;
    public TextMeshProUGUI alienpoint;
    void Start()
    {
        money = PlayerPrefs.GetFloat("money");
         
      TappxManagerUnity.instance.loadInterstitial(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (!destroy.dead)
        {
            // tick drops by 8 per second from 1, so score grows by roughly 8 points a second.
            if (tick <= 0)
            {
                sc = sc + 1;
                Score.text = sc.ToString();
                alienpoint.text = ap.ToString();
                tick = 1;
            }
            
            if (tick>0)
            {
                tick -= 8*Time.deltaTime;
            }
        }
        // This check runs every frame, so while the run is beating the record, each new point is
        // saved, flags the new high score and is reported again.
        if (sc > PlayerPrefs.GetInt("highscore",0))
        {
            PlayerPrefs.SetInt("highscore", sc);
            highscore.text = PlayerPrefs.GetInt("highscore").ToString();
            go.IsNewHighScore = true;
            gpg_manager.reportscore();
        }
        else
        {
            highscore.text = PlayerPrefs.GetInt("highscore").ToString();

        }

        if (destroy.dead)
        {
            // stopcollect makes the payout happen once per run; for example, 120 saved and an ap
            // of 15 saves 135.
            if (!stopcollect)
            {
                al.text = ap.ToString();
                money = money + ap;
                Score1.text = sc.ToString();
                stopcollect = true;
                Debug.Log("money" + money);
                PlayerPrefs.SetFloat("money", money);

            }
          

           }

          
    }
   
    

}
