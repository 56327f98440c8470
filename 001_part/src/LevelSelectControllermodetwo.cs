/*
 * Drives a six-entry chapter picker for the second mode. On Start it reads the saved highest
 * unlocked index, clamps it to 0..5, and hides the lock image on every entry up to that index
 * while showing it on the rest. Each mission button plays a click, refuses entries beyond the
 * unlocked index, and records the chosen zero-based mission in the shared GlobalInfo state. It
 * then swaps the chapter panel for the store panel. From the store, play loads scene 2 only when
 * the "equipped" preference is "true". Escape or the back button returns to the menu panel.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectControllermodetwo : MonoBehaviour
{
    public GameObject Chpterpenal;
    public GameObject Menupenal;
    public GameObject[] unlock_Images;
    public AudioSource buttonAudioSource;
    public AudioClip buttonClip;
    public GameObject Loading;
    public GameObject store;
    public GameObject popUp;

    void Awake()
    {
    }

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for an absent key, so a fresh install starts with only the
        // first entry open.
        GlobalInfo.MainGameInfo.maxLevelIndextwo = PlayerPrefs.GetInt("MaxLevelstwo");

        // Clamping keeps both loops inside the six lock images; a stored 9 becomes 5 and unlocks
        // all six, while -1 becomes 0.
        GlobalInfo.MainGameInfo.maxLevelIndextwo = Mathf.Clamp(GlobalInfo.MainGameInfo.maxLevelIndextwo, 0, 5);

        // Entries 0 through the unlocked index lose their lock; with index 2 that is entries 0, 1
        // and 2.
        for (int i = 0; i < GlobalInfo.MainGameInfo.maxLevelIndextwo + 1; i++)
        {
            unlock_Images[i].SetActive(false);
        }
        // The remaining entries up to index 5 keep their lock; with index 2 that is entries 3, 4
        // and 5.
        for (int i = GlobalInfo.MainGameInfo.maxLevelIndextwo + 1; i < 6; i++)
        {
            unlock_Images[i].SetActive(true);
        }
        // Restores normal time in case an earlier scene left the game paused.
        Time.timeScale = 1;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnMainMenuBackButtonPressed();
        }
    }

    public void OnMainMenuBackButtonPressed()
    {
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        // The click plays before the half-second wait, so it is heard before the panels switch.
        buttonAudioSource.PlayOneShot(buttonClip);
        yield return new WaitForSeconds(0.5f);
        Chpterpenal.SetActive(false);
        Menupenal.SetActive(true);
    }

    public void OnMission_1()
    {
        // The first mission has no lock check, so it can always be chosen.
        buttonAudioSource.PlayOneShot(buttonClip);
        GlobalInfo.MainGameInfo.currentMission = 0;
        StartCoroutine(ButtonDelay());
    }

    public void OnMission_2()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        // The click plays even for a locked entry, but the handler returns before currentMission
        // changes.
        if (GlobalInfo.MainGameInfo.maxLevelIndextwo < 1)
        {
            return;
        }
        GlobalInfo.MainGameInfo.currentMission = 1;
        StartCoroutine(ButtonDelay());
    }

    public void OnMission_3()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        if (GlobalInfo.MainGameInfo.maxLevelIndextwo < 2)
        {
            return;
        }
        GlobalInfo.MainGameInfo.currentMission = 2;
        StartCoroutine(ButtonDelay());
    }

    public void OnMission_4()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        if (GlobalInfo.MainGameInfo.maxLevelIndextwo < 3)
        {
            return;
        }
        GlobalInfo.MainGameInfo.currentMission = 3;
        StartCoroutine(ButtonDelay());
    }

    public void OnMission_5()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        if (GlobalInfo.MainGameInfo.maxLevelIndextwo < 4)
        {
            return;
        }
        GlobalInfo.MainGameInfo.currentMission = 4;
        StartCoroutine(ButtonDelay());
    }

    public void OnMission_6()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        if (GlobalInfo.MainGameInfo.maxLevelIndextwo < 5)
        {
            return;
        }
        GlobalInfo.MainGameInfo.currentMission = 5;
        StartCoroutine(ButtonDelay());
    }
    public void OnMission_7()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        if (GlobalInfo.MainGameInfo.maxLevelIndextwo < 6)
        {
            return;
        }
        GlobalInfo.MainGameInfo.currentMission = 6;
        StartCoroutine(ButtonDelay());
    }
    public void OnMission_8()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        if (GlobalInfo.MainGameInfo.maxLevelIndextwo < 7)
        {
            return;
        }
        GlobalInfo.MainGameInfo.currentMission = 7;
        StartCoroutine(ButtonDelay());
    }

    IEnumerator ButtonDelay()
    {
        // The caller has already set currentMission, so the store opens with the chosen mission
        // recorded.
        Chpterpenal.SetActive(false);
        yield return new WaitForSeconds(0.01f);
        store.SetActive(true);
    }

    public void PlayButtonPressed()
    {
        // Loading goes ahead only when the saved "equipped" flag is the exact string "true";
        // anything else, including a missing key, shows the pop-up instead.
        if (PlayerPrefs.GetString("equipped") == "true")
        {
            Loading.SetActive(true);
            store.SetActive(false);
            Application.LoadLevel(2);
        }
        else
        {
            popUp.SetActive(true);
        }
    }
}
