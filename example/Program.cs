// The start: plays Unity's part for the game (see Host) from scene 0, taking the player's taps from
// standard input, one a line: "Type.Method" or "Type.Method N" presses that button, "Escape" the back key,
// "Close" the close button of the interstitial on the screen.
using System;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;

Host.Load(0);
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
    line = line.Trim();
    Console.WriteLine("> " + line);
    if (line == "Escape")
    {
        Input.keyDown = KeyCode.Escape;
    }
    else if (line == "Close")
    {
        InterstitialAd.onScreen?.Close();
    }
    else if (!Tap(line))
    {
        Console.WriteLine("No " + line + " here.");
        continue;
    }
    Host.Frame();
}

// Calls the public method of the scene's behaviour, as a button's OnClick would.
static bool Tap(string line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var call = words.Length > 0 ? words[0].Split('.') : new string[0];
    var behaviour = GameObject.live.Select(go => go.GetComponent<MonoBehaviour>())
        .FirstOrDefault(found => call.Length == 2 && found != null && found.GetType().Name == call[0]);
    var method = behaviour?.GetType().GetMethods()
        .FirstOrDefault(found => found.Name == call[1] && !found.IsGenericMethod && found.GetParameters().Length == words.Length - 1
            && found.GetParameters().All(parameter => parameter.ParameterType == typeof(int)));
    if (method == null || (words.Length == 2 && !int.TryParse(words[1], out _)))
    {
        return false;
    }
    try
    {
        method.Invoke(behaviour, words.Length == 2 ? new object[] { int.Parse(words[1]) } : null);
    }
    catch (TargetInvocationException error)
    {
        // As the engine does, an exception in a button's handler is logged and the game goes on.
        Console.WriteLine(error.InnerException);
    }
    return true;
}
