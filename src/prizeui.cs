/*
 * Runs the prize panel. sp and ep slide its three parts in and out with 0.3 second gaps, and the
 * buttons add money to the "money" value in PlayerPrefs. A completed rewarded ad adds 10, and
 * sharing adds 10 only once, guarded by the "shared" key. Other buttons open a link or the
 * platform leaderboard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EaseTools;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Cinemachine;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.Internal;
public class prizeui : MonoBehaviour
{
    public EaseUI lil, priz, bu;
    private bool isSharing;
    public Texture  img;
     public AudioSource clik;
   

    // Start is called before the first frame update
    void Start()
    {
        
    }


    public void sp()
    {
        StartCoroutine(openpanel());
    }
    IEnumerator openpanel()
    {
        priz.MoveIn();
        yield return new WaitForSeconds(0.3f);
        bu.MoveIn();
        yield return new WaitForSeconds(0.3f);
        lil.MoveIn();
    }
    public void ep()
    {
        StartCoroutine(closepanel());
    }
    IEnumerator closepanel()
    {
        priz.MoveOut();
        yield return new WaitForSeconds(0.3f);
        bu.MoveOut();
        yield return new WaitForSeconds(0.3f);
        lil.MoveOut();
    }


 

    public void bonus()
    {

        
        // Nothing happens if the NEUTRAL placement has no ad ready; otherwise one of the three
        // callbacks reports the outcome later.
        if (Enhance.IsRewardedAdReady("NEUTRAL"))
        {
            Enhance.ShowRewardedAd(OnRewardGranted, OnRewardDeclined, OnRewardUnavailable);
        }
        
     

    }
    private void OnRewardGranted(Enhance.RewardType rewardType, int rewardValue)
    {
        // The balance is read fresh from PlayerPrefs, so the 10 adds to whatever other code has
        // saved; for example, 35 becomes 45.
        float cash = PlayerPrefs.GetFloat("money") + 10;
        PlayerPrefs.SetFloat("money", cash);
        clik.Play();
    }
    // Called when user denies ad reward or closes it early
    private void OnRewardDeclined()
    {
        Debug.Log("sorry");
    }

    // Called when reward video is not available
    private void OnRewardUnavailable()
    {
        
        Debug.Log("not avaliable");
    }

    #region sharescreenshot

    public void ShareSheet()
    {
        ShareSheet _shareSheet = new ShareSheet();
        _shareSheet.Text = "Hi friend let's play this funny game";
        _shareSheet.URL = "https://play.google.com/store/apps/details?id=com.AlraRel.saceshooter";

        // The cast needs img to be a Texture2D; any other texture type throws
        // InvalidCastException.
        var texture = (Texture2D)img;
       
        _shareSheet.AttachImage(texture);

        // show with selected image
        NPBinding.Sharing.ShowView(_shareSheet, FinishSharing);
    }

    private void FinishSharing(eShareResult _result)
    {
        Debug.Log(_result);
        // The reward is paid whatever _result says, but only while "shared" is below 1. The key is
        // set to 1 afterwards, so later shares pay nothing.
        if(PlayerPrefs.GetInt("shared")<1)
        {
        float num = PlayerPrefs.GetFloat("money")+10;
        PlayerPrefs.SetFloat("money",num); 
        clik.Play();
        }
         PlayerPrefs.SetInt("shared",1);
    }

   #endregion

   public void insta()
   {
    Application.OpenURL("https://social.example/instagram");
    clik.Play();
   }
  
   public void showboard()
    {
        // The leaderboard opens only for a signed-in local user; otherwise the button does
        // nothing.
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }


    }
   
  
 

}
