/*
 * Exercises the level scene. Each test saves PlayerPrefs such as CurrentLevel, builds the level
 * with Scenes.BuildLevel and advances it with Host.Step or Host.Wait. It then checks which objects
 * are active, animator flags, static game flags and saved prefs. Trigger entry is raised with
 * Scenes.Enter on the player or the target, in place of real collisions. Private helpers read the
 * three question objects and the player's hold state, and push or check the joystick, so the
 * story-event tests can share one set of checks. Waits usually run a little past each expected
 * switch, such as 3.1 s, so a delay that fires on time is already visible.
 */
using System.Linq;
using System.Text.RegularExpressions;
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// CurrentLevel is saved before the build because the level reads it during setup, which the
    /// single Host.Step runs; the test for level 4 shows this. The default is level 1.
    /// </summary>
    private static Scenes.Level Play(int currentLevel = 1)
    {
        PlayerPrefs.SetInt("CurrentLevel", currentLevel);
        Scenes.Level level = Scenes.BuildLevel();
        Host.Step();
        return level;
    }

    private static bool[] Questions(Scenes.Level level)
    {
        // Reads the active state of the first three children of the player's Questions object, in
        // child order, for comparison with Only(3, ...) patterns.
        return Enumerable.Range(0, 3).Select(i => level.Player.Questions.transform.GetChild(i).gameObject.activeSelf).ToArray();
    }

    /// <summary>The player's state: kinematic, and its second child (its controls) shown.</summary>
    private static bool[] Player(Scenes.Level level)
    {
        // The tests expect {true, false} while a scripted scene holds the player and {false, true}
        // once it is released.
        return new[] { level.Player.GetComponent<Rigidbody>().isKinematic, level.Player.transform.GetChild(1).gameObject.activeSelf };
    }

    /// <summary>The three questions come 3 s apart, then all are gone.</summary>
    private static void AssertThreeQuestionsAsked(Scenes.Level level)
    {
        Assert.Equal(Only(3, 0), Questions(level));
        // Waiting 3.1 s leaves a margin after the first switch, and each later 3 s wait keeps that
        // offset, so the checks fall at 3.1, 6.1 and 9.1 s.
        Host.Wait(3.1f);
        // At 3.1 s the expected pattern names indexes 0 and 1 together, so the first question has
        // not yet hidden when the second appears; by 6.1 s only index 2 is named.
        Assert.Equal(Only(3, 0, 1), Questions(level));
        Host.Wait(3);
        Assert.Equal(Only(3, 2), Questions(level));
        Host.Wait(3);
        Assert.Equal(Only(3), Questions(level));
    }

    private static void HoldJoystick()
    {
        // Puts the static joystick into a pushed state, with axes at (1, -1) and the stick moved
        // to (30, 40), so AssertJoystickRecentred can show that a story trigger reset it.
        SimpleJoystick.HorizintalAxis.Value = 1;
        SimpleJoystick.VerticalAxis.Value = -1;
        SimpleJoystick._stickTransform.anchoredPosition = new Vector2(30, 40);
    }

    private static void AssertJoystickRecentred()
    {
        // Both axes must be back at zero and the stick back at its stored initial position; this
        // is how the tests confirm that entering a scripted scene releases the joystick.
        Assert.Equal(new[] { 0f, 0f }, new[] { SimpleJoystick.HorizintalAxis.Value, SimpleJoystick.VerticalAxis.Value });
        Assert.Equal(SimpleJoystick._initialStickPosition, SimpleJoystick._stickTransform.anchoredPosition);
    }

    private static bool AnimatorBool(GameObject asset, string name = "Talk")
    {
        // Reads a bool parameter from the asset's Animator; the default, Talk, is the flag the
        // conversation scenes check.
        return asset.GetComponent<Animator>().GetBool(name);
    }

    [Fact]
    public void LevelSetupShowsTheCurrentLevelOrTheTestingLevel()
    {
        // CurrentLevel 4 is checked against Only(10, 3), one below the level number, along with
        // its label and objective text.
        Scenes.Level level = Play(4);
        Assert.Equal(Only(10, 3), Shown(level.Manager.levels));
        Assert.Equal("Level 4", level.Manager.LevelNoText.text);
        Assert.Equal("Today is your son's birthday", level.Manager.ObjectiveText.text);

        // This build skips Play, and the testing flags are set before Host.Step, so setup uses
        // TestingLevelNo 7 instead of the saved level; the number again shows at index 6, one
        // below.
        level = Scenes.BuildLevel();
        level.Manager.TestingMood = true;
        level.Manager.TestingLevelNo = 7;
        Host.Step();
        Assert.Equal(Only(10, 6), Shown(level.Manager.levels));
        Assert.Equal("Go to Jewelry Shop", level.Manager.ObjectiveText.text);
    }

    [Fact]
    public void ObjectiveOkStartsTheGameAndShowsTheButtons()
    {
        Scenes.Level level = Play();
        Assert.False(level.Gameplay.GameButtons.activeSelf);
        // OkButtonClicked sets the static isGameStarted at once and starts the Close animation.
        // The dialog is still active at 0.6 s, and by 0.8 s it is gone and the game buttons are
        // shown; the two waits bracket that switch.
        level.Objective.OkButtonClicked();
        Assert.True(GameplayScript.isGameStarted);
        Assert.True(level.Objective.obj.GetBool("Close"));
        Host.Wait(0.6f);
        Assert.True(level.Objective.ObjectiveDialog.activeSelf);
        Host.Wait(0.2f);
        Assert.Equal(new[] { false, true }, Shown(level.Objective.ObjectiveDialog, level.Gameplay.GameButtons));
    }

    [Fact]
    public void PauseStopsTimeUntilResume()
    {
        Scenes.Level level = Play();
        // The buttons are shown first so the test can see the pause hide them. The pause click
        // must write text containing Audience Network and freeze time with timeScale 0.
        level.Gameplay.ShowGameButtons();
        Assert.Contains("Audience Network", Output(level.Pause.PauseButtonClicked));
        Assert.Equal(0, Time.timeScale);
        Assert.True(PauseMenuScript.isGamePaused);
        Assert.Equal(new[] { true, false }, Shown(level.Pause.PauseDialog, level.Gameplay.GameButtons));

        // Resume restores timeScale 1 and the buttons at once. The dialog stays up for its Close
        // animation and is inactive by 0.8 s.
        level.Pause.ResumeButtonClicked();
        Assert.Equal(1, Time.timeScale);
        Assert.False(PauseMenuScript.isGamePaused);
        Assert.True(level.Pause.pause.GetBool("Close"));
        Assert.True(level.Gameplay.GameButtons.activeSelf);
        Host.Wait(0.8f);
        Assert.False(level.Pause.PauseDialog.activeSelf);
    }

    [Fact]
    public void RestartReloadsTheLevelAndHomeLoadsTheMenu()
    {
        Scenes.Level level = Play();
        // Loading is looked up before the clicks because Restart reloads the scene, and the kept
        // Image reference lets the test see it was enabled. Restart must also put timeScale back
        // to 1 after the pause set it to 0.
        Image loading = GameObject.Find("Loading").GetComponent<Image>();
        level.Pause.PauseButtonClicked();
        level.Pause.RestartButtonClicked();
        Assert.True(loading.enabled);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Virtual Levels", Application.loadedLevelName);
        Assert.Null(GameObject.Find("GameManager"));

        // Home is clicked from an unpaused, freshly built level and loads Selection MLB instead of
        // reloading.
        level = Play();
        loading = GameObject.Find("Loading").GetComponent<Image>();
        level.Pause.HomeButtonClicked();
        Assert.True(loading.enabled);
        Assert.Equal("Selection MLB", Application.loadedLevelName);
    }

    [Fact]
    public void LevelCompletesOncePerLevelScene()
    {
        Scenes.Level level = Play();
        level.Gameplay.ShowGameButtons();
        // Both completion triggers are entered in one frame. Exactly one interstitial is expected
        // in the output, so a second completion in the same level scene must not show another ad.
        string output = Output(() =>
        {
            Scenes.Enter(level.Player.gameObject, "RoomComplete");
            Scenes.Enter(level.Player.gameObject, "Complete1");
        });
        Assert.Single(Regex.Matches(output, "interstitial"));
        Assert.Equal(new[] { true, false }, Shown(level.Gameplay.LevelCompletePanel, level.Gameplay.GameButtons));
        // Completing level 1 saves totalLevels 2. The new scene for level 2 can complete again and
        // saves 3, so the once-per-scene guard starts over with each build.
        Assert.Equal(2, PlayerPrefs.GetInt("totalLevels"));

        level = Play(2);
        Scenes.Enter(level.Player.gameObject, "Complete1");
        Assert.True(level.Gameplay.LevelCompletePanel.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("totalLevels"));
    }

    [Theory]
    [InlineData(10, 4, 10)]
    [InlineData(2, 6, 6)]
    public void CompletionUnlocksTheNextLevelUpToTen(int currentLevel, int unlocked, int expected)
    {
        // Both cases fit max(saved, min(level + 1, 10)). Level 10 with 4 saved gives 10, capped
        // rather than 11. Level 2 with 6 saved keeps 6, so completion never lowers the count.
        PlayerPrefs.SetInt("totalLevels", unlocked);
        Scenes.Enter(Play(currentLevel).Player.gameObject, "Complete");
        Assert.Equal(expected, PlayerPrefs.GetInt("totalLevels"));
    }

    [Fact]
    public void HelicopterCompletesOnlyOnACompleteTrigger()
    {
        Scenes.Level level = Play();
        // Tagging the player Heli sends it down the helicopter path, where Ground alone must not
        // finish the level. After Complete, asset 0's Rigidbody is made kinematic.
        level.Player.gameObject.tag = "Heli";
        Scenes.Enter(level.Player.gameObject, "Ground");
        Assert.False(level.Gameplay.LevelCompletePanel.activeSelf);
        Scenes.Enter(level.Player.gameObject, "Complete");
        Assert.True(level.Gameplay.LevelCompletePanel.activeSelf);
        Assert.True(level.Player.ListOfAssets[0].GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void CompleteAllFadesOutThenCompletes()
    {
        Scenes.Level level = Play();
        GameObject[] assets = level.Player.ListOfAssets;
        // Asset 7 carries the fade Image, made fully transparent here. Asset 8 starts hidden so
        // its activation can be seen.
        Image fade = assets[7].GetComponent<Image>();
        fade.color = new Color(0, 0, 0, 0);
        assets[8].SetActive(false);
        Scenes.Enter(level.Player.gameObject, "CompleteAll");
        Assert.True(fade.enabled);
        Assert.True(level.Player.GetComponent<Rigidbody>().isKinematic);
        // At 1 s asset 8 is active and the panel is not yet shown. By 12 s the fade Image is
        // disabled, asset 8 is hidden again and the complete panel is up.
        Host.Wait(1);
        Assert.Equal(new[] { true, false }, Shown(assets[8], level.Gameplay.LevelCompletePanel));
        Host.Wait(11);
        Assert.False(fade.enabled);
        Assert.Equal(new[] { false, true }, Shown(assets[8], level.Gameplay.LevelCompletePanel));
    }

    [Theory]
    [InlineData("Invester", new[] { 0 }, new[] { 1, 3 })]
    [InlineData("File", new[] { 0 }, new[] { 1, 2 })]
    [InlineData("Heli", new int[0], new[] { 5 })]
    [InlineData("Kitchen", new int[0], new[] { 2 })]
    [InlineData("HeliButton", new[] { 0, 1, 4 }, new[] { 2, 3 })]
    public void StoryEventsSwapTheirObjects(string trigger, int[] hidden, int[] shown)
    {
        Scenes.Level level = Play();
        GameObject[] assets = level.Player.ListOfAssets;
        // The objects expected to show are deactivated first, so the assertions prove the event
        // turned them on. HeliButton is a method on the player rather than a trigger, so it is
        // called directly.
        foreach (int i in shown)
            assets[i].SetActive(false);
        if (trigger == "HeliButton")
            level.Player.HeliButton();
        else
            Scenes.Enter(level.Player.gameObject, trigger);
        Assert.All(hidden, i => Assert.False(assets[i].activeSelf));
        Assert.All(shown, i => Assert.True(assets[i].activeSelf));
        // Only the Kitchen case expects Foodidle on asset 1; every other case asserts that it
        // stays false.
        Assert.Equal(trigger == "Kitchen", AnimatorBool(assets[1], "Foodidle"));
    }

    [Fact]
    public void MeetingAsksThreeQuestionsThenFreesThePlayer()
    {
        Scenes.Level level = Play();
        GameObject[] assets = level.Player.ListOfAssets;
        HoldJoystick();
        Scenes.Enter(level.Player.gameObject, "Meeting");
        AssertJoystickRecentred();
        Assert.Equal(new[] { true, false }, Player(level));
        Assert.Equal(new[] { false, false, false, true, true }, Shown(assets[1], assets[6], assets[7], assets[2], assets[4]));
        // The meeting holds the player for the whole question sequence, about 9.1 s. Only then
        // does it free the player, hide asset 4, show assets 5 to 7 and set Idle on asset 2.
        AssertThreeQuestionsAsked(level);
        Assert.Equal(new[] { false, true }, Player(level));
        Assert.Equal(new[] { false, true, true, true }, Shown(assets[4], assets[5], assets[6], assets[7]));
        Assert.True(AnimatorBool(assets[2], "Idle"));
    }

    [Fact]
    public void ReceptionTalksThenShowsTheButtons()
    {
        Scenes.Level level = Play();
        GameObject[] assets = level.Player.ListOfAssets;
        level.Gameplay.ShowGameButtons();
        assets[3].SetActive(false);
        HoldJoystick();
        Scenes.Enter(level.Player.gameObject, "Reception");
        AssertJoystickRecentred();
        Assert.False(level.Gameplay.GameButtons.activeSelf);
        Assert.True(AnimatorBool(assets[0]) && AnimatorBool(assets[1]));
        // Reception paces its questions differently: the first lasts past 5 s and the others 3.5 s
        // each, so the checks land at 5.1, 8.6 and 12.1 s. Each pattern names a single index, with
        // no overlap.
        Assert.Equal(Only(3, 0), Questions(level));
        Host.Wait(5.1f);
        Assert.Equal(Only(3, 1), Questions(level));
        Host.Wait(3.5f);
        Assert.Equal(Only(3, 2), Questions(level));
        Assert.False(assets[2].activeSelf);
        Host.Wait(3.5f);
        Assert.Equal(Only(3), Questions(level));
        // Once the talk ends, the Talk flags on both speakers are cleared and asset 3 and the game
        // buttons come back.
        Assert.False(AnimatorBool(assets[0]) || AnimatorBool(assets[1]));
        Assert.Equal(new[] { true, true }, Shown(assets[3], level.Gameplay.GameButtons));
    }

    [Fact]
    public void Reception1WalksTheCustomersThenFreesThePlayer()
    {
        Scenes.Level level = Play();
        GameObject[] assets = level.Player.ListOfAssets;
        assets[3].SetActive(false);
        HoldJoystick();
        Scenes.Enter(level.Player.gameObject, "Reception1");
        AssertJoystickRecentred();
        Assert.Equal(new[] { true, false }, Player(level));
        // Assets 4 and 5 are the walkers, and each must get the Walk flag and an enabled
        // splineMove component.
        Assert.Equal(new[] { true, false, true }, Shown(assets[14], assets[13], assets[6]));
        Assert.All(new[] { assets[4], assets[5] }, walker =>
        {
            Assert.True(AnimatorBool(walker, "Walk"));
            Assert.True(walker.GetComponent<SWS.splineMove>().enabled);
        });
        // The walk ends between 17.6 and 17.9 s. The player is still held at 17.6 s and is freed
        // by 17.9 s, when asset 3 shows and asset 6 hides.
        Host.Wait(17.6f);
        Assert.Equal(new[] { true, false }, Player(level));
        Host.Wait(0.3f);
        Assert.Equal(new[] { false, true }, Player(level));
        Assert.Equal(new[] { true, false }, Shown(assets[3], assets[6]));
    }

    [Fact]
    public void RoomAsksThreeQuestionsThenFreesThePlayer()
    {
        Scenes.Level level = Play();
        GameObject[] assets = level.Player.ListOfAssets;
        // Assets 7 to 10 start hidden so the Room trigger is seen to show them, while assets 11 to
        // 13 must stay hidden.
        foreach (int i in new[] { 7, 8, 9, 10 })
            assets[i].SetActive(false);
        HoldJoystick();
        Scenes.Enter(level.Player.gameObject, "Room");
        AssertJoystickRecentred();
        Assert.Equal(new[] { true, false }, Player(level));
        Assert.Equal(new[] { true, true, true, true, false, false, false }, Shown(assets[7], assets[8], assets[9], assets[10], assets[11], assets[12], assets[13]));
        Assert.True(AnimatorBool(assets[8]) && AnimatorBool(assets[10]));
        AssertThreeQuestionsAsked(level);
        Assert.Equal(new[] { false, true }, Player(level));
        Assert.Equal(new[] { true, false }, Shown(assets[13], assets[8]));
        Assert.True(AnimatorBool(assets[10], "Idle"));
    }

    [Fact]
    public void TableHidesThePlayerForAWhile()
    {
        Scenes.Level level = Play();
        GameObject[] assets = level.Player.ListOfAssets;
        // body is child 0 of asset 0. The Table event hides it, shows asset 1 and makes asset 0
        // kinematic. The waits place the end between 5.6 and 5.9 s, when both objects flip back
        // and physics resumes.
        GameObject body = assets[0].transform.GetChild(0).gameObject;
        assets[1].SetActive(false);
        HoldJoystick();
        Scenes.Enter(level.Player.gameObject, "Table");
        AssertJoystickRecentred();
        Assert.Equal(new[] { false, true }, Shown(body, assets[1]));
        Assert.True(assets[0].GetComponent<Rigidbody>().isKinematic);
        Host.Wait(5.6f);
        Assert.False(body.activeSelf);
        Host.Wait(0.3f);
        Assert.Equal(new[] { true, false }, Shown(body, assets[1]));
        Assert.False(assets[0].GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void HandPicksTheTargetAndTheNextStageShows()
    {
        // The pickup is tied to level 3. A Hand touch hides the target and its pick button between
        // 1.4 and 1.6 s, sets the static GameControls.ConditionNo to 3 and shows condition index 2
        // of five.
        Scenes.Level level = Play(3);
        GameObject target = level.Target.gameObject;
        Scenes.Enter(target, "Hand");
        Host.Wait(1.4f);
        Assert.True(target.activeSelf);
        Host.Wait(0.2f);
        Assert.Equal(new[] { false, false }, Shown(target, level.Target.PickButton));
        Assert.Equal(3, GameControls.ConditionNo);
        Assert.Equal(Only(5, 2), Shown(level.Controls.Conditions));
    }

    [Fact]
    public void TargetIgnoresOtherLevelsAndOtherObjects()
    {
        // Level 4 touched by a Hand and level 2 touched by a Player must both change nothing. The
        // 2 s wait is longer than the 1.6 s the level 3 pickup needs.
        foreach ((int currentLevel, string toucher) in new[] { (4, "Hand"), (2, "Player") })
        {
            Scenes.Level level = Play(currentLevel);
            Scenes.Enter(level.Target.gameObject, toucher);
            Host.Wait(2);
            Assert.Equal(new[] { true, true }, Shown(level.Target.gameObject, level.Target.PickButton));
            Assert.Equal(Only(5), Shown(level.Controls.Conditions));
        }
    }
}
