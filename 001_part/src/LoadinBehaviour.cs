/*
 * Runs once in the loading scene. It clears per-level state in GlobalInfo, restores normal time,
 * and asks AdManager for sequence 0 when an instance exists. It then uses the modeselection flags
 * to pick the mission and the gameplay scene. Modes three and four read their mission from
 * PlayerPrefs, and any other mode clamps the current mission to 0..5. Scenes 4, 5, 6 or 3 load for
 * mode two, three, four or the default.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadinBehaviour : MonoBehaviour
{
    void Start()
    {
        ResetVariables();

        Time.timeScale = 1;
        // The check lets loading continue when no AdManager instance exists.
        if (AdManager.Instance)
        {
            AdManager.Instance.ShowSequence(0);
        }

        if (modeselection.ismodethree == true)
        {
            // A missing key gives mission 0.
            int missionId = PlayerPrefs.GetInt("selectedMission", 0);
            GlobalInfo.MainGameInfo.currentMissionthree = missionId;
        }

        else if (modeselection.ismodefour == true)
        {
            int missionId = PlayerPrefs.GetInt("selectedMissionFour", 0);
            GlobalInfo.MainGameInfo.currentMissionfour = missionId;
        }


        else
        {
            GlobalInfo.MainGameInfo.currentMission = Mathf.Clamp(GlobalInfo.MainGameInfo.currentMission, 0, 5);
        }

        if (modeselection.ismodetwo == true)
        {
            Application.LoadLevel(4);
        }

        else if (modeselection.ismodethree == true)
        {
            Application.LoadLevel(5);
        }

        else if (modeselection.ismodefour == true)
        {
            Application.LoadLevel(6);
        }

        else
        {
            Application.LoadLevel(3);
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Clears results of the previous level so the next one starts fresh, with health back at 100.
    /// </summary>
    void ResetVariables()
    {
        GlobalInfo.MainGameInfo.enemyReachedTarget = false;
        GlobalInfo.MainGameInfo.pauseFlag = false;
        GlobalInfo.MainGameInfo.killedNumber = 0;
        GlobalInfo.MainGameInfo.levelCompleteFlag = false;
        GlobalInfo.MainGameInfo.levelFailFlag = false;
        GlobalInfo.MainGameInfo.health = 100;
        GlobalInfo.MainGameInfo.isFired = false;
        GlobalInfo.MainGameInfo.missedObjective = false;
        GlobalInfo.MainGameInfo.hitRockFlag = false;
    }
}
