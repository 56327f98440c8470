/*
 * Tests the splash scene and the main menu. Scene 0 is expected to set the screen and sound flags
 * and move on to scene 1. In scene 1 each button is expected to show or hide its panels, change
 * the sound sprite and volume, log the pages it opens, or pay coins. Several results appear only
 * after Host.Frame, so the tests check both before and after it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : TestBase
{
    [Fact]
    public void Splash_locks_landscape_keeps_the_screen_on_turns_sound_on_and_opens_the_menu()
    {
        // Both screen settings are zeroed so that the asserted values must come from loading the
        // splash scene.
        Screen.orientation = 0;
        Screen.sleepTimeout = 0;
        Host.Load(0);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(GlobalInfo.MainGameInfo.soundFlag && GlobalInfo.MainGameInfo.musicFlag);
        Assert.Equal(1, Host.scene);
    }

    [Fact]
    public void Play_shows_the_loading_panel_then_the_chapters()
    {
        // The loading panel shows at once, and the chapters replace it only after a frame.
        Host.Load(1);
        var menu = Find<MainMenuBehaviour>();
        menu.OnPlayButtonPressed();
        Assert.True(menu.loadingPanel.activeSelf);
        Assert.False(menu.featurePanel.activeSelf || menu.Chapters.activeSelf);
        Host.Frame();
        Assert.True(menu.Chapters.activeSelf);
        Assert.False(menu.loadingPanel.activeSelf);
    }

    [Fact]
    public void Sound_button_flips_the_sprite_and_the_listener_volume()
    {
        // Sound starts on, so the first press must turn it off. The frame lets the sprite and the
        // listener volume follow each press.
        GlobalInfo.MainGameInfo.soundFlag = true;
        Host.Load(1);
        var menu = Find<MainMenuBehaviour>();
        var image = menu.soundButton.GetComponent<Image>();
        menu.OnSoundButtonPressed();
        Host.Frame();
        Assert.Same(menu.sound_Off, image.sprite);
        Assert.Equal(0f, AudioListener.volume);
        menu.OnSoundButtonPressed();
        Host.Frame();
        Assert.Same(menu.sound_On, image.sprite);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void Escape_opens_the_exit_prompt_and_closes_it_and_yes_quits()
    {
        Host.Load(1);
        var menu = Find<MainMenuBehaviour>();
        // Each Escape swaps between the exit prompt and the feature panel.
        Press(KeyCode.Escape);
        Assert.True(menu.exitPanel.activeSelf);
        Assert.False(menu.featurePanel.activeSelf);
        Press(KeyCode.Escape);
        Assert.False(menu.exitPanel.activeSelf);
        Assert.True(menu.featurePanel.activeSelf);
        menu.OnYesExitPressed();
        Assert.True(Application.quitting);
    }

    [Fact]
    public void More_and_rate_open_their_pages_and_skip_opens_the_loading_scene()
    {
        Host.Load(1);
        var menu = Find<MainMenuBehaviour>();
        // Both buttons are expected to log an OpenURL line for a store page. Skip shows the canvas
        // and loading panel at once, and scene 2 loads on the next frame.
        menu.OnMoreButtonPressed();
        menu.OnRateButtonPressed();
        Host.Frame();
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", log.ToString());
        menu.OnSkip();
        Assert.True(menu.mainCanvas.activeSelf && menu.loadingPanel.activeSelf);
        Assert.False(menu.openingPanel.activeSelf);
        Host.Frame();
        Assert.Contains("-- scene 2 --", log.ToString());
    }

    [Theory]
    [InlineData(5, false)]
    [InlineData(6, true)]
    public void Back_with_next_pressed_opens_the_chapters_and_offers_the_rating_once_a_run(int maxLevelstwo, bool offered)
    {
        // nextPressed opens the chapters on load, and a MaxLevelstwo of 6 offers the rating while
        // 5 does not. The second load in the same test sets 6 and still must not offer it, because
        // the game state is cleared only between tests.
        PlayerPrefs.SetInt("MaxLevelstwo", maxLevelstwo);
        GlobalInfo.MainGameInfo.nextPressed = true;
        Host.Load(1);
        var menu = Find<MainMenuBehaviour>();
        Assert.True(menu.Chapters.activeSelf);
        Assert.Equal(offered, menu.rateUsScreen.activeSelf);
        PlayerPrefs.SetInt("MaxLevelstwo", 6);
        Host.Load(1);
        Assert.False(Find<MainMenuBehaviour>().rateUsScreen.activeSelf);
    }

    [Fact]
    public void Rewarded_video_button_pays_50_coins()
    {
        // The default Finished ad result makes the button pay the full 50.
        Host.Load(1);
        Find<MainMenuBehaviour>().showRewardedAd();
        Assert.Equal(50, PlayerPrefs.GetInt("totalCoins"));
    }
}
