/*
 * Drives the menu scenes. Visit builds the menu and runs one frame; tests then call the scripts'
 * click handlers, press keys or wait, and check active objects, animator Close flags, PlayerPrefs
 * and text captured with Output. Opening a store link, quitting and showing ads are checked
 * through that captured text. Every Visit is a fresh build, so repeated visits are counted only
 * through saved state, as in the rate prompt test. A few tests build single components with
 * Scenes.Make and Scenes.Fill instead of the whole menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    private static Scenes.Menu Visit()
    {
        Scenes.Menu menu = Scenes.BuildMenu();
        // One frame runs the scene's start-up, so the returned menu has already applied saved
        // settings and the visit count.
        Host.Step();
        return menu;
    }

    [Fact]
    public void MainMenuOpensAndFadesIn()
    {
        Scenes.Menu menu = Visit();
        // The Clone suffix shows the environment was instantiated. Of the five panels, only the
        // main menu and its buttons start active, and the fade Image is enabled at first and off
        // within 6 s.
        Assert.NotNull(GameObject.Find("Sheikh City(Clone)"));
        Assert.Equal(new[] { true, false, true, false, false }, Shown(menu.Main.MainMenu, menu.Main.levelSelection,
            menu.Main.MainMenuButtons, menu.Main.RateUsDialog, menu.Main.ExitDialog));
        Assert.True(Advertisement.IsReady());
        Assert.True(menu.Main.FadeImage.enabled);
        Host.Wait(6);
        Assert.False(menu.Main.FadeImage.enabled);
    }

    [Fact]
    public void RatePromptComesEveryThirdVisitUntilLiked()
    {
        // Visits 1 and 2 show no prompt and visit 3 does. After Later, visits 4 and 5 are quiet
        // and visit 6 prompts again, so the prompt comes every third visit.
        Assert.False(Visit().Main.RateUsDialog.activeSelf);
        Assert.False(Visit().Main.RateUsDialog.activeSelf);
        MainMenuScriptNew main = Visit().Main;
        Assert.True(main.RateUsDialog.activeSelf);
        // The main buttons are hidden within 0.3 s of the prompt opening. Later brings them back
        // at once while the dialog takes up to 0.8 s to close.
        Host.Wait(0.3f);
        Assert.False(main.MainMenuButtons.activeSelf);
        main.LaterButtonClicked();
        Assert.True(main.rate.GetBool("Close"));
        Assert.True(main.MainMenuButtons.activeSelf);
        Host.Wait(0.8f);
        Assert.False(main.RateUsDialog.activeSelf);

        Assert.False(Visit().Main.RateUsDialog.activeSelf);
        Assert.False(Visit().Main.RateUsDialog.activeSelf);
        main = Visit().Main;
        Assert.True(main.RateUsDialog.activeSelf);
        // Like opens the store details page and saves AlreadyRated 1. It closes only the rate
        // dialog and leaves the exit dialog's Close flag false.
        Assert.Contains("OpenURL market://details?id=", Output(main.LikeButtonClicked));
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
        Assert.True(main.rate.GetBool("Close"));
        Assert.False(main.exit.GetBool("Close"));
        Host.Wait(0.8f);
        Assert.False(main.RateUsDialog.activeSelf);
        // Visit 9 would be the next third visit, so no prompt across visits 7 to 9 shows that
        // AlreadyRated stops it.
        for (int visit = 7; visit <= 9; visit++)
            Assert.False(Visit().Main.RateUsDialog.activeSelf);
    }

    [Fact]
    public void EscapeOpensTheExitDialogWithAnAd()
    {
        MainMenuScriptNew main = Visit().Main;
        Host.Press(KeyCode.Escape);
        // The key press is read during the next frame, so the ad text is captured from Host.Step.
        // That frame opens the exit dialog and sets Close on MainButtons, and the menu buttons are
        // hidden by 0.3 s.
        Assert.Contains("Unity Ads: ad shown", Output(Host.Step));
        Assert.True(main.ExitDialog.activeSelf);
        Assert.True(main.MainButtons.GetBool("Close"));
        Host.Wait(0.3f);
        Assert.False(main.MainMenuButtons.activeSelf);
        // No restores the buttons and closes the dialog by 0.8 s. Yes is checked last because it
        // calls Application.Quit.
        main.NoButtonClicked();
        Assert.True(main.exit.GetBool("Close"));
        Assert.True(main.MainMenuButtons.activeSelf);
        Host.Wait(0.8f);
        Assert.False(main.ExitDialog.activeSelf);
        Assert.Contains("Application.Quit", Output(main.YesButtonClicked));
    }

    [Fact]
    public void MoreAppsOpensTheStoreSearch()
    {
        // Only the prefix of the store search link is checked, not the publisher name after it.
        Assert.Contains("OpenURL market://search?q=pub:", Output(Visit().Main.MoreAppsButtonClicked));
    }

    [Fact]
    public void PlayOpensLevelSelection()
    {
        MainMenuScriptNew main = Visit().Main;
        // Play saves ModeSelection 1, swaps the main menu for level selection and starts the
        // buttonclick sound.
        main.PlayButtonClicked();
        Assert.Equal(1, PlayerPrefs.GetInt("ModeSelection"));
        Assert.Equal(new[] { false, true }, Shown(main.MainMenu, main.levelSelection));
        Assert.True(GameObject.Find("buttonclick").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MenuSettingsRestoreDefaultsAndSaveEachClick()
    {
        MainMenuSetting setting = Visit().Setting;
        // With nothing saved, start-up writes defaults of weather 3, Controls 1, tiltEnabled 0,
        // daynight 1 and sound 1, and the check marks follow them: sunny, buttons, day and sound
        // on.
        Assert.Equal(new[] { 3, 1, 0, 1, 1 }, new[] { PlayerPrefs.GetInt("weather"), PlayerPrefs.GetInt("Controls"),
            PlayerPrefs.GetInt("tiltEnabled"), PlayerPrefs.GetInt("daynight"), PlayerPrefs.GetInt("sound") });
        Assert.Equal(new[] { false, false, true }, Shown(setting.chkrain, setting.chksnow, setting.chksunny));
        Assert.Equal(new[] { true, false, false }, Shown(setting.buttonschecked, setting.steeringchecked, setting.tiltchecked));
        Assert.Equal(new[] { true, false, true, false, true }, Shown(setting.chkday, setting.chknight, setting.soundON, setting.soundOFF, setting.sound));

        // Each click saves at once: Rainclick sets weather 1 and SteeringOptionClicked sets
        // Controls 2, and the matching check marks move.
        setting.Rainclick();
        setting.SteeringOptionClicked();
        Assert.Equal(new[] { 1, 2 }, new[] { PlayerPrefs.GetInt("weather"), PlayerPrefs.GetInt("Controls") });
        Assert.Equal(new[] { true, false, false }, Shown(setting.chkrain, setting.chksnow, setting.chksunny));
        Assert.Equal(new[] { false, true, false }, Shown(setting.buttonschecked, setting.steeringchecked, setting.tiltchecked));

        // Opening settings freezes time with timeScale 0, and ok restores 1 and swaps back to the
        // main menu.
        setting.settingbttn();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { true, false }, Shown(setting.setting, setting.mainmenu));
        setting.okbttn();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { false, true }, Shown(setting.setting, setting.mainmenu));
    }

    [Fact]
    public void MenuSettingsRestoreOtherSavedValues()
    {
        // Saved values other than the defaults are remapped. Weather 2 shows snow. Controls 7,
        // neither 1 nor 2, ends as 3 with tiltEnabled 1 and the tilt mark. Daynight 5 becomes 2
        // with night shown, and sound 0 becomes 2 with sound off.
        PlayerPrefs.SetInt("weather", 2);
        PlayerPrefs.SetInt("Controls", 7);
        PlayerPrefs.SetInt("daynight", 5);
        PlayerPrefs.SetInt("sound", 0);
        MainMenuSetting setting = Visit().Setting;
        Assert.Equal(new[] { 2, 3, 1, 2, 2 }, new[] { PlayerPrefs.GetInt("weather"), PlayerPrefs.GetInt("Controls"),
            PlayerPrefs.GetInt("tiltEnabled"), PlayerPrefs.GetInt("daynight"), PlayerPrefs.GetInt("sound") });
        Assert.Equal(new[] { false, true, false }, Shown(setting.chkrain, setting.chksnow, setting.chksunny));
        Assert.Equal(new[] { false, false, true }, Shown(setting.buttonschecked, setting.steeringchecked, setting.tiltchecked));
        Assert.Equal(new[] { false, true, false, true, false }, Shown(setting.chkday, setting.chknight, setting.soundON, setting.soundOFF, setting.sound));
    }

    [Fact]
    public void LevelSelectSettingsOkOpensBusSelection()
    {
        // Only the shared objects and one LevelSelctSetting are built, with Scenes.Fill supplying
        // its fields. With sound 2 saved, the off mark shows. ok then shows BusSelection and
        // leaves soundL hidden until soundOnclick turns sound on.
        Scenes.Common();
        LevelSelctSetting setting = Scenes.Make("LevelSettings").AddComponent<LevelSelctSetting>();
        Scenes.Fill(setting, null);
        setting.BusSelection.SetActive(false);
        PlayerPrefs.SetInt("sound", 2);
        Host.Step();
        Assert.Equal(new[] { false, true, false }, Shown(setting.soundON, setting.soundOFF, setting.sound));
        setting.okbttn();
        Assert.Equal(new[] { false, false, false, true, false }, Shown(setting.MainMenu, setting.LevelSelection,
            setting.setting, setting.BusSelection, setting.soundL));
        setting.soundOnclick();
        setting.okbttn();
        Assert.True(setting.soundL.activeSelf);
    }

    [Fact]
    public void LevelGridUnlocksAndHighlightsTheChosenLevel()
    {
        // With totalLevels 3, locks stay on indexes 3 to 9, leaving levels 1 to 3 open.
        // CurrentLevel 2 highlights index 1 and shows the play button.
        PlayerPrefs.SetInt("totalLevels", 3);
        PlayerPrefs.SetInt("CurrentLevel", 2);
        LevelSelectionScript grid = Visit().Levels;
        Assert.Equal(Only(10, 3, 4, 5, 6, 7, 8, 9), Shown(grid.locks));
        Assert.Equal(Only(10, 1), Shown(grid.LVL));
        Assert.Equal(Only(10, 1), Shown(grid.BackLvls));
        Assert.True(grid.playbtn.activeSelf);

        // Button 4 saves CurrentLevel 5, the index plus one, and hides play because index 4 is
        // still locked. The open button 2 shows play again.
        grid.LevelButtonClicked(4);
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.False(grid.playbtn.activeSelf);
        Assert.Equal(Only(10, 4), Shown(grid.LVL));
        Assert.Equal(Only(10, 4), Shown(grid.BackLvls));
        grid.LevelButtonClicked(2);
        Assert.True(grid.playbtn.activeSelf);
    }

    [Fact]
    public void LevelGridPlayLoadsTheLevelAndBackTheMenu()
    {
        LevelSelectionScript grid = Visit().Levels;
        Image loading = GameObject.Find("Loading").GetComponent<Image>();
        // Playclick writes its ad text, but the loading Image is enabled only on the next frame.
        // The loaded scene is still Selection MLB at 0.6 s and is Virtual Levels by 0.8 s.
        Assert.Contains("Audience Network", Output(grid.Playclick));
        Assert.False(loading.enabled);
        Host.Step();
        Assert.True(loading.enabled);
        Host.Wait(0.6f);
        Assert.Equal("Selection MLB", Application.loadedLevelName);
        Host.Wait(0.2f);
        Assert.Equal("Virtual Levels", Application.loadedLevelName);

        grid = Visit().Levels;
        // Back loads Selection MLB at once, and MenuManager is gone along with the old scene.
        Assert.Contains("Audience Network", Output(grid.BackButtonClicked));
        Assert.Equal("Selection MLB", Application.loadedLevelName);
        Assert.Null(GameObject.Find("MenuManager"));
    }

    [Fact]
    public void LevelListLoadsEnvironmentSelectionAndBackTheMainMenu()
    {
        Scenes.Common();
        Image loading = GameObject.Find("Loading").GetComponent<Image>();
        // This script needs no Fill. Clicking index 2 saves CurrentLevel 3 and loads Environment
        // Selection; Scenes.Common is called again after that load before the second script's Back
        // loads MainMenu.
        Scenes.Make("LevelList").AddComponent<LevelSelectionScriptScroll>().LevelButtonClicked(2);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.True(loading.enabled);
        Assert.Equal("Environment Selection", Application.loadedLevelName);
        Scenes.Common();
        Scenes.Make("LevelList").AddComponent<LevelSelectionScriptScroll>().BackButtonClicked();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuPicturesShowOneAtATimeEverySixSeconds()
    {
        MainMenuAnimationScript pictures = Visit().Pictures;
        // An extra frame after Visit starts the slideshow on img1. img2 shows at 6.1 s, and 18 s
        // later, 24.1 s in, the four pictures have cycled back to img1.
        Host.Step();
        Assert.Equal(Only(4, 0), Shown(pictures.img1, pictures.img2, pictures.img3, pictures.img4));
        Host.Wait(6.1f);
        Assert.Equal(Only(4, 1), Shown(pictures.img1, pictures.img2, pictures.img3, pictures.img4));
        Host.Wait(18);
        Assert.Equal(Only(4, 0), Shown(pictures.img1, pictures.img2, pictures.img3, pictures.img4));
    }

    [Fact]
    public void MenuCameraEasesTowardItsMount()
    {
        MenuCamControl camera = Scenes.Make("Camera").AddComponent<MenuCamControl>();
        Transform mount = Scenes.Make("Mount").transform;
        // With the mount at x 10, one frame moves the camera to x 1, a tenth of the gap. The
        // second mount at (1, 20) takes it from (1, 0) to y 2, again a tenth, and x stays 1
        // because it already matches.
        mount.position = new Vector3(10, 0, 0);
        camera.currentMount = mount;
        Host.Step();
        Assert.Equal(1, camera.transform.position.x, 4);
        Transform other = Scenes.Make("Other").transform;
        other.position = new Vector3(1, 20, 0);
        camera.setMount(other);
        Host.Step();
        Assert.Equal(new[] { 1f, 2f }, new[] { camera.transform.position.x, camera.transform.position.y });
    }
}
