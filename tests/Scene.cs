using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in holds static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine with the host's scenes registered, and hears what the
/// player is shown outside the texts.
/// </summary>
public abstract class Scene
{
    protected readonly List<string> said = new List<string>();

    protected Scene()
    {
        Engine.Reset();
        Engine.Said += said.Add;
        Scenes.Register();
        procedual_map.alien_health = 1;
        procedual_map.alien_ok = false;
    }

    protected static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();
    protected static T One<T>() => Object.FindObjectOfType<T>();
    protected static void Wait(float seconds) => Engine.Play(seconds);
    protected static float Money => PlayerPrefs.GetFloat("money");
}
