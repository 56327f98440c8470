/*
 * Handles level selection for the third mode, keeping its progress in maxLevelIndexthree and
 * currentMissionthree on GlobalInfo.MainGameInfo. Start loads the unlocked index from the
 * "MaxLevelsthree" PlayerPrefs key, clamps it to 0–5 and toggles a lock image for each of the six
 * levels. A level button plays a click, rejects levels past the unlocked index, writes the choice
 * to the shared state and to the "selectedMission" PlayerPrefs key, and then swaps the chapter
 * panel for the store panel. Back or Escape returns to the menu panel after a half-second wait.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectControllermodethree : MonoBehaviour {

	public GameObject Chpterpenal;
	public GameObject Menupenal;
	/// <summary>
	/// Start indexes entries 0 through 5, so at least six are required; entry i covers level i+1.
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
		print ("mission 3 of current misssion is : " + PlayerPrefs.GetInt ("MaxLevelsthree"));
		// A key that has never been written reads as 0, so only the first level starts unlocked.
		GlobalInfo.MainGameInfo.maxLevelIndexthree = PlayerPrefs.GetInt ("MaxLevelsthree");
		// Example: a stored 1 hides images 0–1 and shows 2–5; a stored 7 becomes 5 and every image
		// is hidden.
		GlobalInfo.MainGameInfo.maxLevelIndexthree=Mathf.Clamp(GlobalInfo.MainGameInfo.maxLevelIndexthree,0,5);
		for (int i = 0; i < GlobalInfo.MainGameInfo.maxLevelIndexthree+1; i++) {
			unlock_Images [i].SetActive (false);
		}
		for (int i = GlobalInfo.MainGameInfo.maxLevelIndexthree+1; i < 6; i++) {
			unlock_Images [i].SetActive (true);

		}
		// Both coroutines depend on scaled time, so a paused time scale would keep them from
		// finishing.
		Time.timeScale = 1;


	}

	//Check for back button input
	void Update() 
	{
		// The Android hardware back key arrives as Escape.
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
		// The click plays before the wait; each press starts a new coroutine, so rapid presses
		// each run the full sequence.
		buttonAudioSource.PlayOneShot(buttonClip);
		yield return new WaitForSeconds(0.5f);
		Chpterpenal.SetActive(false);
		Menupenal.SetActive(true);
	}
	public void OnMission_1()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		// The first level skips the lock check.
		GlobalInfo.MainGameInfo.currentMissionthree = 0;
		StartCoroutine (ButtonDelay ());
		// The value is stored under "selectedMission", a different key from the one the
		// fourth-mode controller writes.
		PlayerPrefs.SetInt ("selectedMission", GlobalInfo.MainGameInfo.currentMissionthree);
	}
	public void OnMission_2()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		// The click plays even when the level is locked; the early return then leaves all state
		// and panels unchanged.
		if (GlobalInfo.MainGameInfo.maxLevelIndexthree < 1)
			return;
		GlobalInfo.MainGameInfo.currentMissionthree = 1;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMission", GlobalInfo.MainGameInfo.currentMissionthree);

	}
	public void OnMission_3()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexthree < 2)
			return;
		GlobalInfo.MainGameInfo.currentMissionthree = 2;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMission", GlobalInfo.MainGameInfo.currentMissionthree);

	}
	public void OnMission_4()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexthree < 3)
			return;
		GlobalInfo.MainGameInfo.currentMissionthree = 3;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMission", GlobalInfo.MainGameInfo.currentMissionthree);

	}
	public void OnMission_5()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexthree < 4)
			return;

		GlobalInfo.MainGameInfo.currentMissionthree = 4;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMission", GlobalInfo.MainGameInfo.currentMissionthree);

	}

	public void OnMission_6()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexthree < 5)
			return;

		GlobalInfo.MainGameInfo.currentMissionthree = 5;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMission", GlobalInfo.MainGameInfo.currentMissionthree);

	}

	public void OnMission_7()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		// Requires maxLevelIndexthree of at least 6, while Start caps the value it loads at 5.
		if (GlobalInfo.MainGameInfo.maxLevelIndexthree < 6)
			return;

		GlobalInfo.MainGameInfo.currentMissionthree = 6;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMission", GlobalInfo.MainGameInfo.currentMissionthree);

	}
	public void OnMission_8()
	{
		buttonAudioSource.PlayOneShot(buttonClip);
		if (GlobalInfo.MainGameInfo.maxLevelIndexthree < 7)
			return;

		GlobalInfo.MainGameInfo.currentMissionthree = 7;
		StartCoroutine (ButtonDelay ());
		PlayerPrefs.SetInt ("selectedMission", GlobalInfo.MainGameInfo.currentMissionthree);

	}


	IEnumerator ButtonDelay()
	{		
		// The chapter panel hides first, and the store appears only after a 0.01-second scaled
		// wait.
		Chpterpenal.SetActive (false);
		yield return new WaitForSeconds (0.01f);
		store.SetActive (true);
	}


}
