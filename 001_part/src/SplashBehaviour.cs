/*
 * Start-up splash that forces landscape-left, keeps the screen awake, turns the sound and music
 * flags on, then loads scene 1; unlockAllLevels writes one index to all four saved max-level keys.
 */
using UnityEngine;

public class SplashBehaviour : MonoBehaviour
{
    void Awake()
    {
    }

    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        GlobalInfo.MainGameInfo.soundFlag = true;
        GlobalInfo.MainGameInfo.musicFlag = true;
        Application.LoadLevel(1);
    }

    void unlockAllLevels(int numb)
    {
        PlayerPrefs.SetInt("MaxLevels", numb);
        PlayerPrefs.SetInt("MaxLevelstwo", numb);
        PlayerPrefs.SetInt("MaxLevelsthree", numb);
        PlayerPrefs.SetInt("MaxLevelsfour", numb);
    }
}
