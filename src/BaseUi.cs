/*
 * Empty MonoBehaviour whose Start and Update hooks contain no code.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BaseUi : MonoBehaviour
{
    void Start()
    {
       
    }

    void Update()
    {
        
    } 
    

}
