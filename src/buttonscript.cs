using UnityEngine;

/// <summary>
/// The play button; uisecene only holds it.
/// </summary>
public class buttonscript : MonoBehaviour
{
}
