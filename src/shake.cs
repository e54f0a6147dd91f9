/*
 * Triggers the Cinemachine impulse source sh, which shakes any cameras listening for it.
 */
using UnityEngine;
using Cinemachine;
public class shake : MonoBehaviour
{
    public CinemachineImpulseSource sh;
    public void Shake()
    {
        sh.GenerateImpulse();

    }
}
