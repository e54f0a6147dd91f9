/*
 * Shares a screenshot. ShareSocialMedia only raises a flag, and LateUpdate turns that flag into
 * one capture coroutine. The captured frame goes to the native share sheet with a message and a
 * store link. rate opens the same store page.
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

public class share : MonoBehaviour
{
    private bool isSharing;

   

    public void ShareSocialMedia()
    {

        isSharing = true;


    }

    void LateUpdate()
    {
        if (isSharing)
        {
            // Clearing the flag first means one button press starts exactly one capture.
            isSharing = false;
            StartCoroutine(capture());
        }
    }

    void ShareSheet(Texture2D texture)
    {
        ShareSheet _shareSheet = new ShareSheet();
        _shareSheet.Text = "Hurray,my new score .Hey friend try this new game.";
        _shareSheet.URL = "https://play.google.com/store/apps/details?id=com.AlraRel.saceshooter";

        _shareSheet.AttachImage(texture);

        // show with selected image
        NPBinding.Sharing.ShowView(_shareSheet, FinishSharing);
    }

    private void FinishSharing(eShareResult _result)
    {
        Debug.Log(_result);

         
    }

    IEnumerator capture()
    {

        // Waiting for the end of the frame lets rendering finish, so the capture holds the whole
        // frame, UI included.
        yield return new WaitForEndOfFrame();

        Texture2D texture = ScreenCapture.CaptureScreenshotAsTexture();
        
         

        ShareSheet(texture);
        Destroy(texture);

    }

    public  void rate()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.AlraRel.saceshooter");
    }
}
