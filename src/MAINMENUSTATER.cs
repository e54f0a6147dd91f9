/*
 * Plays the main menu's entrance and exit animations. The shop and prize panels slide in, then the
 * play button, and then the ascale transform grows from zero to aiscale. startp runs from Start
 * and also starts the menu music once the growth ends. startm, reached through smai, is the same
 * sequence without music. endp, reached through emai, reverses it by shrinking ascale first and
 * then sliding the panels out.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using EaseTools;
using Cinemachine;
public class MAINMENUSTATER : MonoBehaviour
{
    public EaseUI play;
    public EaseUI shop;
    public EaseUI prize;
    public Transform ascale;
    public Vector2 aiscale;
    public uisecene al;
    public float speed = 2;
    public float dur = 5;
    void Start()
    {
        int x = Screen.width / 2;
        Vector3 xs = ascale.position;
        xs.Set(x, ascale.position.y, 0);
        StartCoroutine(startp());
    }

    public IEnumerator startp()
    {
        shop.MoveIn();
        prize.MoveIn();
        yield return new WaitForSeconds(0.6f);
        play.MoveIn();
        yield return new WaitForSeconds(0.3f);
        // aiscale is a Vector2, widened here to a Vector3 with z of 0.
        yield return sc(Vector3.zero, aiscale, dur);
        al.MusicSource.clip = al.alst;
        al.MusicSource.Play();

    }
    public IEnumerator startm()
    {
        shop.MoveIn();
        prize.MoveIn();
        yield return new WaitForSeconds(0.6f);
        play.MoveIn();
        yield return new WaitForSeconds(0.3f);
        yield return sc(Vector3.zero, aiscale, dur);
    }
    public IEnumerator sc(Vector3 a, Vector3 b, float time)
    {
        float i = 0f;
        // rate is progress per second: with dur 5 and speed 2 it is 0.4, so the growth takes about
        // 2.5 seconds. The last step can push i past 1, but Vector3.Lerp clamps it to the end
        // value.
        float rate = 1f / time * speed;
        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            ascale.localScale = Vector3.Lerp(a, b, i);
            yield return null;
        }
    }
    public IEnumerator endp()
    {
        yield return sc(ascale.localScale, Vector3.zero, 0.9f);
        yield return new WaitForSeconds(0.4f);
        play.MoveOut();
        yield return new WaitForSeconds(0.3f);
        shop.MoveOut();
        prize.MoveOut();

    }
    public void smai()
    {
        StartCoroutine(startm());
    }
    public void emai()
    {
        StartCoroutine(endp());
    }
}
