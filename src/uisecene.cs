/*
 * Switches the main menu between the menu panel, the shop and the prize panel. Each switch runs
 * the outgoing screen's exit animation, waits, swaps the panel objects, then starts the incoming
 * screen's intro. It also loads the game scene in the background. It keeps the music animator's
 * "taking" flag in step with whether music is playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class uisecene : MonoBehaviour
{
    public MAINMENUSTATER manu;
    public store Shop;
    public GameObject MainMenuPanel;
    public GameObject ShopPanel;
    public buttonscript PlayButton;
    public prizeui PrizeController;
    public GameObject PrizePanel;
    public Animator MusicAnimator;
    public AudioSource MusicSource;
    public AudioClip alst;
    public AudioClip alend;




    void Start()
    {
    }

    /// <summary>
    /// Checked every frame, so the flag follows the source as soon as a clip ends or stopmu is
    /// called.
    /// </summary>
    void Update()
    {
        if (!MusicSource.isPlaying)
        {
            MusicAnimator.SetBool("taking",false);
        }else
            MusicAnimator.SetBool("taking",true);
    }

    public void shop()
    {
        StartCoroutine(openshop());
    }

    public void exitshop()
    {
        StartCoroutine(closeshop());
    }

    IEnumerator openshop()
    {
        manu.emai();
        yield return new WaitForSeconds(1.8f);
        MainMenuPanel.SetActive(false);
        ShopPanel.SetActive(true);
        // Short pause after activating the shop panel before its intro starts.
        yield return  new WaitForSeconds(.02f);
        Shop.StartShop();
    }

    IEnumerator closeshop()
    {
        Shop.ensho();
        // Waits 1.8 s, matching the length of the shop's endshopui sequence, before hiding the
        // shop panel.
        yield return new WaitForSeconds(1.8f);
        ShopPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
        yield return  new WaitForSeconds(.02f);
        manu.smai();
        
    }

    public void StartGame(   )
    {
        StartCoroutine(play());
    }

    IEnumerator play()
    {
        // The scene loads while the music and exit animation play, but the switch is held back
        // until allowSceneActivation is set true, about 4.2 s later.
        AsyncOperation prog= SceneManager.LoadSceneAsync("game");
        prog.allowSceneActivation = false;
        MusicSource.clip = alend;
        MusicSource.Play();
        yield return new WaitForSeconds(2.2f);
        manu.emai();
        yield return new WaitForSeconds(2f);
        prog.allowSceneActivation = true;

    }

    public void ShowPrize()
    {
        StartCoroutine(openprize());
    }

    IEnumerator openprize()
    {
        manu.emai();
        yield return new WaitForSeconds(1.8f);
        PrizePanel.SetActive(true);
        MainMenuPanel.SetActive(false);
        yield return  new WaitForSeconds(.02f);
        PrizeController.sp();
    }
    public void ExitPrize()
    {
        StartCoroutine(closeprize());
    }

    IEnumerator closeprize()
    {
        PrizeController.ep();
        // The prize panel gets a shorter 0.8 s exit wait than the shop before the menu panel
        // returns.
        yield return new WaitForSeconds(.8f);
        PrizePanel.SetActive(false);
        MainMenuPanel.SetActive(true);
        yield return  new WaitForSeconds(.02f);
        manu.smai();
        
    }
    public void stopmu()
    {
        MusicSource.Stop();
    }
}
