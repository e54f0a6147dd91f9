using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EaseTools;
using TMPro;
using UnityEngine;

// Plays the game by commands read from standard input, one a line, starting with the loading scene.
Engine.Files("playerprefs.txt", "player.log");
Engine.Said += said => Console.WriteLine("  " + said);
Scenes.Register();
Engine.Load("loading");
// What a completed real-money purchase calls: the billing service answers unpaid.
string[] purchases = { "silpl", "BuyNoAds", "ads" };
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Console.WriteLine("> " + line);
    try
    {
        Run(words);
    }
    catch (Exception e)
    {
        Console.WriteLine("  error: " + e.Message);
    }
}

void Run(string[] words)
{
    switch (words[0])
    {
        // Play runs seconds / 0.02 frames, rounded, so "wait 1" runs 50 frames and "wait 0.005"
        // runs none.
        case "wait" when words.Length == 2:
            Engine.Play(float.Parse(words[1], CultureInfo.InvariantCulture));
            break;
        case "press" when words.Length >= 3:
            // The last word is the method and every word between is the object name, so "press
            // start point A" looks for A on the object named "start point".
            Press(string.Join(" ", words[1..^1]), words[^1]);
            break;
        case "network" when words.Length == 2 && (words[1] == "on" || words[1] == "off"):
            Application.internetReachability = words[1] == "on"
                ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            break;
        case "show":
            foreach (var text in Engine.Live<TextMeshProUGUI>().Where(t => t.text != ""))
                Console.WriteLine($"  {text.name}: {text.text}");
            foreach (var ease in Engine.Live<EaseUI>())
                Console.WriteLine($"  {ease.name}: {(ease.shown ? "in" : "out")}");
            Console.WriteLine($"  money {PlayerPrefs.GetFloat("money")}, highscore {PlayerPrefs.GetInt("highscore")}");
            break;
        default:
            Console.WriteLine("  unknown command; try wait S, press OBJECT METHOD, network on|off, show");
            break;
    }
}

// What a tap does: calls the public method of the script on the named object.
void Press(string name, string method)
{
    var target = Engine.Find(name);
    if (target == null)
    {
        Console.WriteLine($"  no object {name} is shown");
        return;
    }
    // Takes the first script on the object that has a public method of that name taking no
    // arguments; when none has one, the default tuple's null method reports it.
    var button = target.GetComponents<MonoBehaviour>()
        .Select(s => (script: s, method: s.GetType().GetMethod(method, Type.EmptyTypes)))
        .FirstOrDefault(b => b.method != null);
    if (button.method == null)
        Console.WriteLine($"  {name} has no button {method}");
    else if (purchases.Contains(method))
        Console.WriteLine($"  {method} asks the store; billing answers unpaid, so it is not called");
    else
        button.method.Invoke(button.script, BindingFlags.DoNotWrapExceptions, null, null, null);
}
