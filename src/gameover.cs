/*
 * Drives the game-over screen with two timed coroutines. Showing slides the title in, then uses
 * IsNewHighScore to pick a cheer or disappointment sound and a label. It then staggers the
 * high-score, score banner, restart and menu elements in over about 1.2 s. Hiding moves the same
 * elements out in reverse order over about 0.6 s.
 */
using System.Collections;
using System.Collections.Generic;
using EaseTools;
using TMPro;
using UnityEngine;

public class gameover : MonoBehaviour
{
    public EaseUI gameov;

    public EaseUI highsco;

    public EaseUI ScoreBanner;

    public EaseUI RestartButton;

    public EaseUI manu;

    public AudioSource CheerSource;

    public AudioSource DisappointSource;

    /// <summary>
    /// Read only after the first 0.5 s of showpanel, so it must be set by the time that wait ends.
    /// </summary>
    public bool IsNewHighScore;
    public TextMeshProUGUI HighScoreTag;
    public GameObject rate;
    void Start()
    {
        
    }
    
    IEnumerator showpanel()
    {
        gameov.MoveIn();
        yield return new WaitForSeconds(.5f);
        if (IsNewHighScore==true)
        {
            CheerSource.Play();
            HighScoreTag.text = "new highscore";
            // The rating object is only switched on here; nothing in this class switches it off
            // again.
            rate.SetActive(true);
            
        }
       
        else
        {
            DisappointSource.Play();
            HighScoreTag.text = "highscore";    
        }

        highsco.ScaleIn();
        yield return new WaitForSeconds(.3f);
        ScoreBanner.ScaleIn();
        yield return new WaitForSeconds(.2f);
        RestartButton.MoveIn();
        yield return new WaitForSeconds(.2f);
     manu.MoveIn();
        
    }
    
    /// <summary>
    /// Reverses showpanel, removing the last-shown element first with shorter gaps between steps.
    /// </summary>
    IEnumerator hidepanel()
    {
        manu.MoveOut();

        
        yield return new WaitForSeconds(.1f);
        RestartButton.MoveOut();
        
        yield return new WaitForSeconds(.1f);
        ScoreBanner.ScaleOut();
        yield return new WaitForSeconds(.2f);
        highsco.ScaleOut();
        
        yield return new WaitForSeconds(.2f);
        gameov.MoveOut();
    }
    public void ShowGameOver()
    {
        StartCoroutine(showpanel());
    }

    public void HideGameOver()
    {
        StartCoroutine(hidepanel());
    }
    
    public void cheer()
    {
    }
}
