/*
 * Drives a level-select panel using the shared GlobalInfo.MainGameInfo state. On start it reads
 * the highest unlocked level index from PlayerPrefs, clamps it to 0–5 and shows a lock image over
 * every level above it. Each level button plays a click, ignores levels past the unlocked index,
 * stores the chosen index in currentMission, logs a Firebase Analytics event and swaps the chapter
 * panel for the store panel. Escape or the back button waits half a second, then hides the chapter
 * and store panels and shows the menu panel.
 */
using UnityEngine;
using System.Collections;
using Firebase.Analytics;

public class LevelSelectController : MonoBehaviour {

	public GameObject Chpterpenal;
	public GameObject Menupenal;
	public int ChepterNumber;
	/// <summary>
	/// Must hold at least six entries, since Start indexes 0 through 5; entry i covers level i+1.
	/// </summary>
	public GameObject[] unlock_Images;
	public AudioSource buttonAudioSource;
	public AudioClip buttonClip;

	public GameObject Loading;
	public GameObject store;

	void Awake()
	{
		


	}
	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 when the key is missing, so on a fresh install only the first level is
		// unlocked.
		GlobalInfo.MainGameInfo.maxLevelIndex = PlayerPrefs.GetInt ("MaxLevels");
		// Example: a stored 2 hides images 0–2 and shows 3–5; a stored 9 clamps to 5 and hides all
		// six; a negative value clamps to 0.
		GlobalInfo.MainGameInfo.maxLevelIndex=Mathf.Clamp(GlobalInfo.MainGameInfo.maxLevelIndex,0,5);
		for (int i = 0; i < GlobalInfo.MainGameInfo.maxLevelIndex+1; i++) {
			unlock_Images [i].SetActive (false);
		}
		for (int i = GlobalInfo.MainGameInfo.maxLevelIndex+1; i < 6; i++) {
			unlock_Images [i].SetActive (true);

		}
		// Both coroutines wait in scaled time, so a time scale of zero left over from another
		// screen would stall them.
		Time.timeScale = 1;


	}

	//Check for back button input
	void Update() 
	{
		// On Android the hardware back key is reported as Escape.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			OnMainMenuBackButtonPressed();
		}
	}

	//Called when back button on main menu panel is pressed
	public void OnMainMenuBackButtonPressed()
	{
		StartCoroutine (Delay ());
	}
		IEnumerator Delay()
	{
		// The click plays before the wait so feedback is immediate; each press starts its own
		// coroutine, so repeated presses each run this sequence.
		buttonAudioSource.PlayOneShot(buttonClip);
		yield return new WaitForSeconds(0.5f);
		Chpterpenal.SetActive(false);
		store.SetActive (false);
		Menupenal.SetActive(true);
	}
	public void OnMission_1()
	{
		// The first level has no lock check and can always be selected.
		buttonAudioSource.PlayOneShot(buttonClip);
		GlobalInfo.MainGameInfo.currentMission = 0;
		StartCoroutine (ButtonDelay ());
		FirebaseAnalytics.LogEvent("Level 1", "Level selected", "0");
	}
	public void OnMission_2()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		// The click plays before the lock check, so tapping a locked level still sounds but
		// changes nothing.
		if (GlobalInfo.MainGameInfo.maxLevelIndex < 1)
			return;
		GlobalInfo.MainGameInfo.currentMission = 1;
		StartCoroutine (ButtonDelay ());
		FirebaseAnalytics.LogEvent("Level 2", "Level selected", "0");
	}
	public void OnMission_3()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndex < 2)
			return;
		GlobalInfo.MainGameInfo.currentMission = 2;
		StartCoroutine (ButtonDelay ());
		FirebaseAnalytics.LogEvent("Level 3", "Level selected", "0");
	}
	public void OnMission_4()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndex < 3)
			return;
		GlobalInfo.MainGameInfo.currentMission = 3;
		StartCoroutine (ButtonDelay ());
		FirebaseAnalytics.LogEvent("Level 4", "Level selected", "0");
	}
	public void OnMission_5()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndex < 4)
			return;
		GlobalInfo.MainGameInfo.currentMission = 4;
		StartCoroutine (ButtonDelay ());
		FirebaseAnalytics.LogEvent("Level 5", "Level selected", "0");
	}

	public void OnMission_6()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndex < 5)
			return;
		GlobalInfo.MainGameInfo.currentMission = 5;
		StartCoroutine (ButtonDelay ());
		FirebaseAnalytics.LogEvent("Level 6", "Level selected", "0");
	}

	public void OnMission_7()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		// Requires maxLevelIndex of at least 6, while Start caps the value it loads at 5.
		if (GlobalInfo.MainGameInfo.maxLevelIndex < 6)
			return;
		GlobalInfo.MainGameInfo.currentMission = 6;
		StartCoroutine (ButtonDelay ());
		FirebaseAnalytics.LogEvent("Level 7", "Level selected", "0");
	}
	public void OnMission_8()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndex < 7)
			return;
		GlobalInfo.MainGameInfo.currentMission = 7;
		StartCoroutine (ButtonDelay ());
		FirebaseAnalytics.LogEvent("Level 8", "Level selected", "0");
	}


	IEnumerator ButtonDelay()
	{		
		// The chapter panel is hidden at once and the store appears after a 0.01-second scaled
		// wait.
		Chpterpenal.SetActive (false);
		yield return new WaitForSeconds (0.01f);
		store.SetActive (true);
	}


}
