/*
 * Draws a brief laser whenever any raysight raises its static fired event. The line runs from fir
 * straight along y to the height of ray_tar's latest hit, and a hit effect appears there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Ray2D))]
public class rayof : MonoBehaviour
{
    public LineRenderer lazer;
    public bool f; 
    public Transform fir;
    public GameObject feff;
    public raysight ray_tar;
    private void OnEnable() 
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable keeps disabled or destroyed
        // lasers out of the event.
        raysight.fired += sheet;
    }
    private void OnDisable()
    {
        raysight.fired -= sheet;
    }

    public    void sheet()
    {
    lazer.SetPosition(0,fir.position);
   lazer.SetPosition(1,new Vector3(fir.position.x,ray_tar.info.point.y));
   StartCoroutine(flash());
   
   }
   IEnumerator flash()
   {
       lazer.enabled = true;
        GameObject effect = Instantiate(feff,new Vector3(fir.position.x,ray_tar.info.point.y),Quaternion.identity);
       // The line shows for 0.02 seconds, and the spawned effect is removed one second after that.
       yield return new WaitForSeconds(0.02f);
        Destroy(effect,1);
        lazer.enabled = false;
   }
}
