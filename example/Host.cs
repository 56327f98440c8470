using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays Unity's part for the game's scripts: builds each scene's objects as its scene file would,
/// sends Awake, OnEnable, Start and Update as the engine does, loads the scene that
/// Application.LoadLevel asks for, and prints what changed on screen.
/// </summary>
public static class Host
{
    /// <summary>
    /// The build index of the scene that is loaded.
    /// </summary>
    public static int scene = -1;

    /// <summary>
    /// Fields whose objects the scene files leave hidden at first.
    /// </summary>
    static readonly string[] hidden = { "exitPanel", "loadingPanel", "Chapters", "rateUsScreen", "Loading", "store",
        "popUp", "notEnoughCoins", "equipped", "gunImages[1]", "gunImages[2]", "gunImages[3]" };

    static Dictionary<string, string> seen = new Dictionary<string, string>();

    /// <summary>
    /// Drops the scene's objects but those marked DontDestroyOnLoad, builds the scene, starts it and
    /// runs its first frame.
    /// </summary>
    public static void Load(int index)
    {
        scene = index;
        Application.levelToLoad = -1;
        foreach (var go in GameObject.live.Where(go => !go.keptOnLoad).ToArray())
        {
            Object.Destroy(go);
        }
        Console.WriteLine("-- scene " + scene + " --");
        var made = Build(scene);
        Report();
        foreach (var go in made)
        {
            Send(go, "Awake");
            Send(go, "OnEnable");
        }
        foreach (var go in made)
        {
            Send(go, "Start");
        }
        Frame();
    }

    /// <summary>
    /// One frame: Update on each active object, then the key is let go and an asked-for scene loads.
    /// </summary>
    public static void Frame()
    {
        foreach (var go in GameObject.live.ToArray())
        {
            Send(go, "Update");
        }
        Input.keyDown = KeyCode.None;
        Report();
        if (Application.levelToLoad >= 0)
        {
            Load(Application.levelToLoad);
        }
    }

    static void Send(GameObject go, string message)
    {
        if (go && go.activeSelf)
        {
            go.SendMessage(message);
        }
    }

    static List<GameObject> Build(int index)
    {
        switch (index)
        {
            case 0:
                return Make(typeof(SplashBehaviour));
            case 1:
                return Make(typeof(MainMenuBehaviour), typeof(LevelSelectController), typeof(LevelSelectControllermodetwo),
                    typeof(LevelSelectControllermodethree), typeof(LevelSelectControllermodefour), typeof(StoreUIController),
                    typeof(AdManager), typeof(modeselection));
            case 2:
                return Make(typeof(LoadinBehaviour));
            default:
                return Make(typeof(ExhibitionButcher), typeof(ExhibitionVehicleBehaviour));
        }
    }

    /// <summary>
    /// Each behaviour on an object of its own, its public fields filled as the Inspector would.
    /// </summary>
    static List<GameObject> Make(params Type[] types)
    {
        var made = new List<GameObject>();
        foreach (var type in types)
        {
            var go = New(typeof(GameObject), type.Name, made) as GameObject;
            var behaviour = go.AddComponent(type);
            Fill(behaviour, made);
            switch (behaviour)
            {
                case StoreUIController store:
                    store.gunPrices = new[] { 0, 50, 150, 300 };
                    break;
                case AdManager ads:
                    ads.admobBanner = true;
                    ads.adSequences = new[]
                    {
                        Sequence(AdNetwork.UNITYADS, AdNetwork.ADMOBINTERSTITIAL, AdNetwork.CHARTBOOST, AdNetwork.UNITYADS),
                        Sequence(AdNetwork.UNITYADS, AdNetwork.ADMOBINTERSTITIAL),
                        Sequence(AdNetwork.UNITYADS, AdNetwork.CHARTBOOST),
                        Sequence(AdNetwork.UNITYADSREWARDEDVIDEO, AdNetwork.CHARTBOOSTREWARDEDVIDEO, AdNetwork.UNITYADSREWARDEDVIDEO),
                    };
                    ads.adSequences[3].skipFirst = false;
                    break;
                case ExhibitionButcher butcher:
                    go.AddComponent<Animator>();
                    butcher.waypoint.position = new Vector3(10, 0, 0);
                    break;
                case ExhibitionVehicleBehaviour vehicle:
                    go.AddComponent<NavMeshAgent>();
                    vehicle.waypoint.position = new Vector3(0, 0, 40);
                    break;
            }
        }
        return made;
    }

    static AdSequence Sequence(AdNetwork failOver, params AdNetwork[] networks)
    {
        return new AdSequence { adSequence = networks, failOver = failOver };
    }

    static void Fill(Component behaviour, List<GameObject> made)
    {
        foreach (var field in behaviour.GetType().GetFields())
        {
            var name = behaviour.GetType().Name + "." + field.Name;
            var type = field.FieldType;
            if (type == typeof(string))
            {
                field.SetValue(behaviour, "example-" + field.Name);
            }
            else if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
            {
                var array = Array.CreateInstance(type.GetElementType(), type == typeof(GameObject[]) ? 6 : 4);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(New(type.GetElementType(), name + "[" + i + "]", made), i);
                }
                field.SetValue(behaviour, array);
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                field.SetValue(behaviour, New(type, name, made));
            }
        }
    }

    /// <summary>
    /// A fresh asset, or a fresh GameObject holding the component, named after its field.
    /// </summary>
    static Object New(Type type, string name, List<GameObject> made)
    {
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
        {
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        var go = new GameObject(name);
        go.SetActive(!hidden.Any(field => name.EndsWith("." + field) || name.Contains("." + field + "[")));
        made.Add(go);
        if (type == typeof(Button))
        {
            go.AddComponent<Image>();
        }
        return type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.AddComponent(type);
    }

    /// <summary>
    /// Prints each object shown or hidden, each text, sprite or slider value changed since the last
    /// report, and the coin total. Objects new since then are only noted.
    /// </summary>
    static void Report()
    {
        var now = new Dictionary<string, string>();
        foreach (var go in GameObject.live)
        {
            now[go.name] = go.activeSelf ? "shown" : "hidden";
            var text = go.GetComponent<Text>();
            var image = go.GetComponent<Image>();
            var slider = go.GetComponent<Slider>();
            if (text != null)
            {
                now[go.name + " text"] = text.text;
            }
            if (image != null)
            {
                now[go.name + " sprite"] = image.sprite ? image.sprite.name : "none";
            }
            if (slider != null)
            {
                now[go.name + " value"] = slider.value.ToString();
            }
        }
        now["coins"] = PlayerPrefs.GetInt("totalCoins", 0).ToString();
        foreach (var pair in now)
        {
            if (seen.TryGetValue(pair.Key, out var before) && before != pair.Value)
            {
                Console.WriteLine("  " + pair.Key + " " + pair.Value);
            }
        }
        seen = now;
    }
}
