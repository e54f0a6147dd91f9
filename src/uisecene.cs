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
        StartCoroutine(sh());
    }

    public void exitshop()
    {
        StartCoroutine(exsh());
    }

    IEnumerator sh()
    {
        manu.emai();
        yield return new WaitForSeconds(1.8f);
        MainMenuPanel.SetActive(false);
        ShopPanel.SetActive(true);
        yield return  new WaitForSeconds(.02f);
        Shop.StartShop();
    }

    IEnumerator exsh()
    {
        Shop.ensho();
        yield return new WaitForSeconds(1.8f);
        ShopPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
        yield return  new WaitForSeconds(.02f);
        manu.smai();
        
    }

    public void StartGame(   )
    {
        StartCoroutine(ply());
    }

    IEnumerator ply()
    {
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
        StartCoroutine(Prz());
    }

    IEnumerator Prz()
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
        StartCoroutine(ePrz());
    }

    IEnumerator ePrz()
    {
        PrizeController.ep();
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
