/*
 * Tests the loading scene and two scene behaviours. Scene 2 is expected to reset the round, play
 * ad sequence 0, copy the saved mission into the chosen mode's field, and open scene mode + 2. The
 * butcher in scene 3 shows or hides by mission, pause state and distance to its waypoint, and the
 * vehicle in scene 6 steers to its waypoint.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class LoadingTests : TestBase
{
    [Theory]
    [InlineData(1, 3)]
    [InlineData(2, 4)]
    [InlineData(3, 5)]
    [InlineData(4, 6)]
    public void Loading_resets_the_round_shows_sequence_0_takes_the_mission_and_opens_the_mode(int mode, int scene)
    {
        // The round state is dirtied first so that each reset is visible in the assertions.
        PlayerPrefs.SetInt("selectedMission", 5);
        PlayerPrefs.SetInt("selectedMissionFour", 5);
        GlobalInfo.MainGameInfo.currentMission = 9;
        GlobalInfo.MainGameInfo.killedNumber = 3;
        GlobalInfo.MainGameInfo.levelFailFlag = true;
        Time.timeScale = 0;
        Host.Load(1);
        // Mode 4 is picked first, so the scene reached must follow the later choice.
        Find<modeselection>().selectMode(4);
        Find<modeselection>().selectMode(mode);
        // A single unskipped Unity Ads entry makes the load play an ad the log can show.
        Find<AdManager>().adSequences[0] = new AdSequence { adSequence = new[] { AdNetwork.UNITYADS }, skipFirst = false };
        Host.Load(2);
        Assert.Equal(scene, Host.scene);
        Assert.Contains("Unity Ads ad played", log.ToString());
        Assert.Equal(100, GlobalInfo.MainGameInfo.health);
        Assert.Equal(0, GlobalInfo.MainGameInfo.killedNumber);
        Assert.False(GlobalInfo.MainGameInfo.levelFailFlag);
        Assert.Equal(1f, Time.timeScale);
        // The array is indexed by mode. Modes 1 and 2 both read currentMission, and index 0 is
        // only padding.
        var missions = new[] { 0, GlobalInfo.MainGameInfo.currentMission, GlobalInfo.MainGameInfo.currentMission,
            GlobalInfo.MainGameInfo.currentMissionthree, GlobalInfo.MainGameInfo.currentMissionfour };
        Assert.Equal(5, missions[mode]);
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(3, false)]
    public void Butcher_shows_only_on_mission_4(int mission, bool shown)
    {
        GlobalInfo.MainGameInfo.currentMission = mission;
        GlobalInfo.MainGameInfo.pauseFlag = true;
        Host.Load(3);
        Assert.Equal(shown, Find<ExhibitionButcher>().gameObject.activeSelf);
    }

    [Fact]
    public void Butcher_hides_at_its_waypoint_or_when_not_paused()
    {
        GlobalInfo.MainGameInfo.currentMission = 4;
        GlobalInfo.MainGameInfo.pauseFlag = true;
        Host.Load(3);
        var butcher = Find<ExhibitionButcher>();
        // Being 2 units short of the waypoint on x counts as arrival, and 4 units short does not.
        // Clearing pauseFlag then hides the butcher anywhere.
        butcher.transform.position = new Vector3(butcher.waypoint.position.x - 2, 0, 0);
        Host.Frame();
        Assert.False(butcher.gameObject.activeSelf);
        butcher.gameObject.SetActive(true);
        butcher.transform.position = new Vector3(butcher.waypoint.position.x - 4, 0, 0);
        Host.Frame();
        Assert.True(butcher.gameObject.activeSelf);
        GlobalInfo.MainGameInfo.pauseFlag = false;
        Host.Frame();
        Assert.False(butcher.gameObject.activeSelf);
    }

    [Fact]
    public void Vehicle_heads_for_its_waypoint()
    {
        Host.Load(6);
        var vehicle = Find<ExhibitionVehicleBehaviour>();
        Assert.Equal(vehicle.waypoint.position, vehicle.GetComponent<NavMeshAgent>().destination);
    }
}
