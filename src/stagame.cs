/*
 * Shows a loading screen while the main menu scene loads in the background with its activation
 * held back. The slider follows load progress and then eases toward 3, and the scene is activated
 * only when the device is online. When offline, ali is hidden, tryagain is shown, and tre checks
 * the connection again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class stagame : MonoBehaviour
{
    public  Slider slider;
    bool online;
    public GameObject ali,tryagain;

    AsyncOperation prog;
    // Start is called before the first frame update
    void Start()
    {
      
        StartCoroutine(loading());
    }

    IEnumerator loading()
    {
        prog = SceneManager.LoadSceneAsync("mainmenu");
        prog.allowSceneActivation = false;
         if (Application.internetReachability != NetworkReachability.NotReachable)
        {
         online = true;
        }
        else
        {
            online = false;
        }
        // While activation is held, Unity stops progress at 0.9, so this loop keeps running until
        // activation is allowed.
        while (prog.progress <= 0.9f)
        {
            if (prog.progress >= 0.9f)
            {
                // Each frame closes 10% of the gap to 3; starting from 0.9, the first step gives
                // 1.11.
                slider.value = Mathf.Lerp(slider.value, 3, 0.1f);
                if (slider.value >= 2.999f && online)
                {
                    prog.allowSceneActivation = true;
                    
                }
                else if(!online && slider.value >= 2.999f)
                {
                    ali.SetActive(false);
                    tryagain.SetActive(true);
                }

                
            }
            else
            {
                slider.value = prog.progress;
            }
            
            

            yield return null;
        }

       
    }
    
    public void tre()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // With online set, the loop that is still running activates the scene on its next
            // frame once the slider has reached 2.999.
            online = true;
            ali.SetActive(true);
            tryagain.SetActive(false);
        }
        else
        {
            online = false;
        }
    }
}
