/*
 * Tests the level select controllers for all four modes after scene 1 loads. They check the lock
 * images against the saved progress prefs, what a mission button changes, and which panels end up
 * visible. Host.Frame is called wherever the result is expected only after a frame.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : TestBase
{
    /// <summary>
    /// A saved 9 is clamped to 5, so every lock image with index 0 to 5 shows as open.
    /// </summary>
    [Theory]
    [InlineData(2, 2)]
    [InlineData(9, 5)]
    public void Mode_one_lock_images_follow_MaxLevels_clamped_to_0_to_5(int saved, int lastOpen)
    {
        PlayerPrefs.SetInt("MaxLevels", saved);
        Host.Load(1);
        AssertLocks(Find<LevelSelectController>().unlock_Images, lastOpen);
    }

    [Fact]
    public void Mode_one_locked_mission_only_clicks_and_unlocked_one_opens_the_store_and_logs_it()
    {
        // With MaxLevels 1, mission 3 is locked, so the click only plays the button sound and
        // changes no state. Mission 2 is open, and it sets currentMission to 1, one less than the
        // button number.
        PlayerPrefs.SetInt("MaxLevels", 1);
        Host.Load(1);
        var select = Find<LevelSelectController>();
        select.OnMission_3();
        Host.Frame();
        Assert.Equal(1, select.buttonAudioSource.oneShotCount);
        Assert.Equal(0, GlobalInfo.MainGameInfo.currentMission);
        Assert.True(select.Chpterpenal.activeSelf);
        Assert.False(select.store.activeSelf);
        Assert.DoesNotContain("Analytics", log.ToString());
        select.OnMission_2();
        Host.Frame();
        Assert.Equal(1, GlobalInfo.MainGameInfo.currentMission);
        Assert.False(select.Chpterpenal.activeSelf);
        Assert.True(select.store.activeSelf);
        Assert.Contains("Analytics event Level 2", log.ToString());
    }

    [Fact]
    public void Mode_one_escape_returns_to_the_menu_and_closes_the_store()
    {
        // Menupenal is hidden by hand so that the test can see Escape bring it back.
        Host.Load(1);
        var select = Find<LevelSelectController>();
        select.OnMission_1();
        select.Menupenal.SetActive(false);
        Host.Frame();
        Press(KeyCode.Escape);
        Host.Frame();
        Assert.False(select.store.activeSelf || select.Chpterpenal.activeSelf);
        Assert.True(select.Menupenal.activeSelf);
    }

    [Fact]
    public void Mode_two_follows_MaxLevelstwo_and_plays_only_with_a_gun_equipped()
    {
        // Without a gun equipped, Play only shows the popup and stays on scene 1. After the
        // store's selectGun, Play shows Loading at once, and scene 2 loads on the next frame.
        PlayerPrefs.SetInt("MaxLevelstwo", 3);
        Host.Load(1);
        var select = Find<LevelSelectControllermodetwo>();
        AssertLocks(select.unlock_Images, 3);
        select.PlayButtonPressed();
        Host.Frame();
        Assert.True(select.popUp.activeSelf);
        Assert.Equal(1, Host.scene);
        Find<StoreUIController>().selectGun();
        select.PlayButtonPressed();
        Assert.True(select.Loading.activeSelf);
        Assert.False(select.store.activeSelf);
        Host.Frame();
        Assert.Contains("-- scene 2 --", log.ToString());
    }

    [Fact]
    public void Modes_three_and_four_save_the_chosen_mission_and_open_the_store()
    {
        // levelToLoad is still -1 before the frame, so no scene load is pending. After the frame,
        // the picks are saved one lower than their buttons (3 becomes 2 and 4 becomes 3), and the
        // game stays on scene 1.
        PlayerPrefs.SetInt("MaxLevelsthree", 5);
        PlayerPrefs.SetInt("MaxLevelsfour", 3);
        Host.Load(1);
        var three = Find<LevelSelectControllermodethree>();
        var four = Find<LevelSelectControllermodefour>();
        AssertLocks(four.unlock_Images, 3);
        three.OnMission_3();
        four.OnMission_4();
        Assert.Equal(-1, Application.levelToLoad);
        Host.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("selectedMission"));
        Assert.Equal(3, PlayerPrefs.GetInt("selectedMissionFour"));
        Assert.True(three.store.activeSelf && four.store.activeSelf);
        Assert.Equal(1, Host.scene);
    }
}
