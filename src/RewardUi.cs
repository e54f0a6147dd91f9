/*
 * Animates a reward reveal: the header slides in first, then after 0.7 s the skip control and
 * reveal panel slide in and a sound plays. Hide slides all three out at once.
 */
using System.Collections;
using System.Collections.Generic;
using EaseTools;
using UnityEngine;

public class RewardUi : MonoBehaviour
{
public EaseUI RevealPanel;
public EaseUI skip;

public EaseUI HeaderPanel;
public AudioSource RevealSound;

  public void Show()
  {
      StartCoroutine(Reveal());
  }

  public void Hide()
  {  
      HeaderPanel.MoveOut();
      skip.MoveOut();
      RevealPanel.MoveOut();
  }

  IEnumerator Reveal()
  {
      HeaderPanel.MoveIn();
      yield return new WaitForSeconds(.7f);
      skip.MoveIn();
      RevealPanel.MoveIn();
      RevealSound.Play();
  }
}
