/*
 * Shows a round banner at start and whenever an object named "normal plane green" enters this
 * trigger, counting rounds from 1. On every tenth round it spawns the boss prefab, parents it
 * under Balien and labels the banner "BOSS". The prefab is picked once at random in Start, so
 * every boss round uses the same one.
 */
using System.Collections;
using System.Collections.Generic;
using EaseTools;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class waves : MonoBehaviour
{
    public GameObject wave;
    public TextMeshProUGUI Round;
    public int round=1;
    public EaseUI RoundBanner;

    public AudioSource WaveAudio;
    public Transform Balien;
    void Start()
    {
        StartCoroutine(wavenum());
        // Random.Range with ints excludes the upper bound, so any entry can be picked; bosses
        // needs at least one entry.
        int bossnum=Random.Range(0, bosses.Length);
        boss = bosses[bossnum];
    }

   public  GameObject[] bosses;
   private GameObject boss;
    public raysight set_bos;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name=="normal plane green")
        {
            round++;
            // Rounds 10, 20, 30 and so on are boss rounds; round 11 shows "11".
            if (round%10==0)
            {
                var bos=Instantiate(boss, Balien.position, Quaternion.identity);
                bos.transform.parent = Balien;
                Round.text = "BOSS";
                StartCoroutine(wavenum());
                set_bos.set_enemy();
                
            }
            else
            {
                Round.text = round.ToString();
                StartCoroutine(wavenum());
            }
            
        }
    }

    /// <summary>
    /// The banner stays up for about 2.3 s, then scales out over 1.3 s before the wave object is
    /// hidden.
    /// </summary>
    IEnumerator wavenum()
    {
        wave.SetActive(true);
        RoundBanner.ScaleIn();
        WaveAudio.Play();
        Debug.Log("round"+round);
        yield return new WaitForSeconds(2.3f);
        RoundBanner.ScaleOut();
        yield return new WaitForSeconds(1.3f);
        wave.SetActive(false);
    }
}
