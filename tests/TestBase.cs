using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the game: no objects, no saved prefs, the game state cleared,
/// and what the game logs caught in log.
/// </summary>
public abstract class TestBase
{
    protected readonly StringWriter log = new StringWriter();

    protected TestBase()
    {
        foreach (var go in GameObject.live.ToArray())
        {
            Object.Destroy(go);
        }
        PlayerPrefs.DeleteAll();
        foreach (var field in typeof(GlobalInfo.MainGameInfo).GetFields()
            .Concat(typeof(modeselection).GetFields(BindingFlags.Public | BindingFlags.Static)))
        {
            field.SetValue(null, Activator.CreateInstance(field.FieldType));
        }
        Application.levelToLoad = -1;
        Application.quitting = false;
        Advertisement.result = ShowResult.Finished;
        Console.SetOut(log);
    }

    /// <summary>
    /// The scene's component of that type, shown or hidden.
    /// </summary>
    protected static T Find<T>() where T : Component
    {
        return GameObject.live.Select(go => go.GetComponent<T>()).First(found => found != null);
    }

    protected static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    protected static void Press(KeyCode key)
    {
        Input.keyDown = key;
        Host.Frame();
    }

    protected static void AssertLocks(GameObject[] lockImages, int lastOpen)
    {
        Assert.Equal(Enumerable.Range(0, 6).Select(i => i > lastOpen), lockImages.Select(image => image.activeSelf));
    }
}
