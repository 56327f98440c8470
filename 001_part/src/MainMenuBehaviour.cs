/*
 * Drives the main menu's feature, exit-confirmation, opening, loading and chapter panels. It also
 * offers a sound toggle, external store and privacy links, and a rewarded-ad trigger. menustate
 * records whether the exit dialog is open, so Escape alternates between opening and closing it.
 * Every frame, Update applies GlobalInfo.soundFlag to both the button sprite and the global
 * listener volume, so other code only needs to flip that flag. When the menu opens with
 * nextPressed set, Awake jumps to the chapter list and may offer the rate-us screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MainMenuBehaviour : MonoBehaviour
{
    public GameObject featurePanel;
    public GameObject exitPanel;
    public GameObject openingPanel;
    public Button soundButton;
    public GameObject mainCanvas;
    public GameObject briefObject;
    public GameObject briefSound;
    public GameObject loadingPanel;
    public Sprite sound_On;
    public Sprite sound_Off;
    public AudioSource buttonAudioSource;
    public AudioClip buttonClip;
    public string AppFireWorks;
    public string AppAD;
    public string AppAudio;
    public GameObject Chapters;
    public GameObject rateUsScreen;

    /// <summary>
    /// 1 means the feature panel is showing and 0 means the exit dialog is open.
    /// </summary>
    int menustate = 1;

    void Awake()
    {
        if (GlobalInfo.MainGameInfo.nextPressed == true)
        {
            // Reuses the Play sequence, so a returning player sees loading and then the chapter
            // list without pressing Play.
            StartCoroutine(Delay());
            RateUS();
        }
    }

    void RateUS()
    {
        if (GlobalInfo.MainGameInfo.rateUS == true)
        {
            // rateUS is set after the first check whether or not the screen appears, so the check
            // runs at most once while that flag stays true.
            return;
        }

        int numb = PlayerPrefs.GetInt("MaxLevelstwo", 0);

        // The screen appears only once MaxLevelstwo has reached 6, with a missing key read as 0.
        if (numb >= 6)
        {
            rateUsScreen.SetActive(true);
        }
        GlobalInfo.MainGameInfo.rateUS = true;
    }

    IEnumerator Start()
    {
        // After a 0.1 second wait the state is reset and the saved MaxLevels value, 0 if missing,
        // is copied into maxLevelIndex.
        yield return new WaitForSeconds(0.1f);

        menustate = 1;
        GlobalInfo.MainGameInfo.maxLevelIndex = PlayerPrefs.GetInt("MaxLevels");
    }

    void Update()
    {
        if (GlobalInfo.MainGameInfo.soundFlag == true)
        {
            soundButton.GetComponent<Image>().sprite = sound_On;
        }
        else
        {
            soundButton.GetComponent<Image>().sprite = sound_Off;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape in state 1 opens the exit dialog and in state 0 closes it; both handlers also
            // set menustate themselves.
            switch (menustate)
            {
                case 0:
                    {
                        menustate = 1;
                        OnNoExitPressed();
                    }
                    break;

                case 1:
                    {
                        OnExitButtonPressed();
                        menustate = 0;
                    }
                    break;
                default: break;
            }
        }

        if (GlobalInfo.MainGameInfo.soundFlag == true)
        {
            AudioListener.volume = 1.0f;
        }
        else
        {
            AudioListener.volume = 0.0f;
        }
    }

    public void OnSoundButtonPressed()
    {

        buttonAudioSource.PlayOneShot(buttonClip);
        // Only the flag flips here; Update applies the sprite and volume on the next frame.
        GlobalInfo.MainGameInfo.soundFlag = !GlobalInfo.MainGameInfo.soundFlag;
    }

    public void OnExitButtonPressed()
    {
        menustate = 0;
        buttonAudioSource.PlayOneShot(buttonClip);
        featurePanel.SetActive(false);
        exitPanel.SetActive(true);
    }

    public void OnMoreButtonPressed()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        StartCoroutine(MoreDelay());
    }

    public void OnRateButtonPressed()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        StartCoroutine(RateDelay());
    }

    IEnumerator MoreDelay()
    {
        // The short wait lets the click start before the app hands off to the browser or store.
        yield return new WaitForSeconds(0.05f);
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en");
    }
    IEnumerator RateDelay()
    {
        yield return new WaitForSeconds(0.05f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
    }

    public void OnPlayButtonPressed()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        StartCoroutine(Delay());

    }

    IEnumerator Delay()
    {
        featurePanel.SetActive(false);
        loadingPanel.SetActive(true);
        // The loading panel covers three seconds before the chapter list replaces it.
        yield return new WaitForSeconds(3);
        Chapters.SetActive(true);
        loadingPanel.SetActive(false);
    }

    public void OnYesExitPressed()
    {
        buttonAudioSource.PlayOneShot(buttonClip);
        Application.Quit();
    }

    public void OnNoExitPressed()
    {
        menustate = 1;
        buttonAudioSource.PlayOneShot(buttonClip);
        exitPanel.SetActive(false);
        featurePanel.SetActive(true);
    }

    public void OnBriefFinished()
    {
        briefSound.SetActive(false);
    }
    public void OnSkip()
    {
        StartCoroutine(SkipDelay());
    }

    IEnumerator SkipDelay()
    {
        // Skipping the opening shows the main canvas behind a loading panel for three seconds,
        // then loads scene 2.
        openingPanel.SetActive(false);
        mainCanvas.SetActive(true);
        loadingPanel.SetActive(true);
        yield return new WaitForSeconds(3);
        Application.LoadLevel(2);
    }

    public void PrivacyLink()
    {
        Application.OpenURL("http://www.gamestudio.example/privacy-policy.php");
    }

    public void showRewardedAd()
    {
        // Without an AdManager instance the button does nothing.
        if (AdManager.Instance)
        {
            AdManager.Instance.ShowSequenceRewarded(3);
        }
    }
}
