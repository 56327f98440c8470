/*
 * Runs the level-select panel for a separate mode with its own progress, kept in maxLevelIndexfour
 * and currentMissionfour on GlobalInfo.MainGameInfo. Start reads the unlocked index from the
 * "MaxLevelsfour" PlayerPrefs key, clamps it to 0–5 and shows lock images over the higher levels.
 * A level button plays a click, rejects levels above the unlocked index, records the choice both
 * in the shared state and in the "selectedMissionFour" PlayerPrefs key, then replaces the chapter
 * panel with the store panel. Back or Escape returns to the menu panel after half a second without
 * touching the store panel.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectControllermodefour : MonoBehaviour {

	public GameObject Chpterpenal;
	public GameObject Menupenal;
	/// <summary>
	/// Needs at least six entries because Start indexes 0 through 5; entry i covers level i+1.
	/// </summary>
	public GameObject[] unlock_Images;
	public AudioSource buttonAudioSource;
	public AudioClip buttonClip;

	public GameObject Loading;
	public GameObject store;
	public GameObject popUp;

	void Awake()
	{



	}
	// Use this for initialization
	void Start () 
	{
		print ("current misssion of mission 4 is : " + PlayerPrefs.GetInt ("MaxLevelsfour"));
		// A missing key reads as 0, leaving only the first level open.
		GlobalInfo.MainGameInfo.maxLevelIndexfour = PlayerPrefs.GetInt ("MaxLevelsfour");
		// Example: a stored 3 hides images 0–3 and shows 4–5; values above 5 or below 0 are
		// clamped to 5 or 0.
		GlobalInfo.MainGameInfo.maxLevelIndexfour=Mathf.Clamp(GlobalInfo.MainGameInfo.maxLevelIndexfour,0,5);
		for (int i = 0; i < GlobalInfo.MainGameInfo.maxLevelIndexfour+1; i++) {
			unlock_Images [i].SetActive (false);
		}
		for (int i = GlobalInfo.MainGameInfo.maxLevelIndexfour+1; i < 6; i++) {
			unlock_Images [i].SetActive (true);

		}
		// The waits in Delay and ButtonDelay use scaled time and would never end at a scale of
		// zero.
		Time.timeScale = 1;


	}

	//Check for back button input
	void Update() 
	{
		// The Android back key is reported as Escape, so it follows the same path as the on-screen
		// back button.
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
		// Unlike the main-mode controller, this back path leaves the store panel as it is.
		buttonAudioSource.PlayOneShot(buttonClip);
		yield return new WaitForSeconds(0.5f);
		Chpterpenal.SetActive(false);
		Menupenal.SetActive(true);
	}
	public void OnMission_1()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		// Level 1 skips the lock check and is always selectable.
		GlobalInfo.MainGameInfo.currentMissionfour = 0;
		StartCoroutine (ButtonDelay ());
		// Writing the choice to PlayerPrefs keeps it available after the shared in-memory state is
		// reset, for example on an app restart.
		PlayerPrefs.SetInt ("selectedMissionFour", GlobalInfo.MainGameInfo.currentMissionfour);
	}
	public void OnMission_2()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		// The click has already played, so a locked level still gives audio feedback while nothing
		// else happens.
		if (GlobalInfo.MainGameInfo.maxLevelIndexfour < 1)
			return;
		GlobalInfo.MainGameInfo.currentMissionfour = 1;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMissionFour", GlobalInfo.MainGameInfo.currentMissionfour);

	}
	public void OnMission_3()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexfour < 2)
			return;
		GlobalInfo.MainGameInfo.currentMissionfour = 2;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMissionFour", GlobalInfo.MainGameInfo.currentMissionfour);

	}
	public void OnMission_4()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexfour < 3)
			return;
		GlobalInfo.MainGameInfo.currentMissionfour = 3;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMissionFour", GlobalInfo.MainGameInfo.currentMissionfour);

	}
	public void OnMission_5()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexfour < 4)
			return;
		GlobalInfo.MainGameInfo.currentMissionfour = 4;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMissionFour", GlobalInfo.MainGameInfo.currentMissionfour);

	}

	public void OnMission_6()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexfour < 5)
			return;
		GlobalInfo.MainGameInfo.currentMissionfour = 5;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMissionFour", GlobalInfo.MainGameInfo.currentMissionfour);

	}

	public void OnMission_7()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		// Requires maxLevelIndexfour of at least 6, while Start caps the value it loads at 5.
		if (GlobalInfo.MainGameInfo.maxLevelIndexfour < 6)
			return;
		GlobalInfo.MainGameInfo.currentMissionfour = 6;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMissionFour", GlobalInfo.MainGameInfo.currentMissionfour);

	}
	public void OnMission_8()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexfour < 7)
			return;
		GlobalInfo.MainGameInfo.currentMissionfour = 7;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMissionFour", GlobalInfo.MainGameInfo.currentMissionfour);

	}


	IEnumerator ButtonDelay()
	{		
		// The chapter panel hides immediately; the store shows after a 0.01-second scaled wait, so
		// each press runs both steps in that order.
		Chpterpenal.SetActive (false);
		yield return new WaitForSeconds (0.01f);
		store.SetActive (true);
	}


}
