/*
 * Drives the game end to end in xUnit by loading scenes, calling handler methods on named objects,
 * entering trigger volumes and advancing time through the host. Each test then checks which
 * objects are active, the texts shown, the saved cash and unlock counters, the time scale and the
 * loaded scene. The helpers build on one another: Menu reaches a level list, RiderShop picks a
 * level from it, StartLevel goes on through the rider, bike and objective screens, and StartRace
 * first opens race mode. The game keeps its progress in statics and PlayerPrefs that outlive a
 * scene, so every test shares that state, and test parallelization is disabled for the assembly.
 */
using System;
using System.IO;
using FluffyUnderware.Curvy.Controllers;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays as the player would, through the host's calls, from a fresh start.
public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every test. A static
    /// left over from an earlier test, such as levelSelectLoad set to true, would change where the
    /// next test's main menu opens.
    /// </summary>
    public GameTests()
    {
        // Deleting all saved values means the first main menu load sees a new player and grants
        // the starting 1000 coins that most cash assertions count from.
        PlayerPrefs.DeleteAll();
        // Pause, game over and level complete all set the time scale to 0. Without this reset, a
        // test would start with time stopped and its Wait calls would not advance the game.
        Time.timeScale = 1f;
        LevelCompleteHandler.levelSelectLoad = false;
        RaceScreenHandler.raceLevelLoad = false;
        RaceTimerHandler.raceStart = false;
        BikeUIHandler.bikeStopped = false;
        // Both the rider shop and the bike choice start at index 0, rider 0 and the heavy bike,
        // which are the ones owned from the start.
        BikeScreenHandler.bikeselected = 0;
        motoselectionhandler.bikenumber = 0;
        // The level indices are set again by clicking a level in a list, or directly by tests that
        // load the Game scene themselves.
        careerlevels.careerlevelindex = 0;
        racelevels.racelevelindex = 0;
        // With no ad available, OnWatchVideo followed by VideoButton shows the NoVideo notice.
        // Only FreeCoinsComeFromACompletedVideo turns ads on.
        HZIncentivizedAd.SetAvailableForTest(false);
        // Clears the speed, gear and angle values the dashboard and splash read, so no ride values
        // carry over from an earlier test.
        Ride(0f, 0, 0f);
    }

    /// <summary>
    /// Host.Click reports whether the call could be made. Asserting on it makes a wrong object or
    /// method name fail at the step itself rather than at a later, unrelated assertion.
    /// </summary>
    static void Click(string name, string method, string argument = null) { Assert.True(Host.Click(name, method, argument)); }

    /// <summary>
    /// Same pattern for trigger entries. Host.Leave is asserted inline where it is used.
    /// </summary>
    static void Enter(string trigger, string name) { Assert.True(Host.Enter(trigger, name)); }

    /// <summary>
    /// activeInHierarchy is false when the object or any of its parents is inactive. This is why a
    /// child such as HUD/BikeUI counts as hidden while its parent is off.
    /// </summary>
    static bool Active(string path) { return Find(path).activeInHierarchy; }

    /// <summary>
    /// The object must carry a Text component; the shown string is compared exactly, for example
    /// "1:30" or "1100".
    /// </summary>
    static string Shown(string path) { return Find(path).GetComponent<Text>().text; }

    /// <summary>
    /// GetInt returns 0 when TotalCash has never been saved.
    /// </summary>
    static int Cash { get { return PlayerPrefs.GetInt("TotalCash"); } }

    /// <summary>
    /// Captures everything the action writes to the console, for example the OpenURL line that the
    /// rate and more-games buttons print. The finally block restores the real writer even when the
    /// action throws, so a failed assertion cannot leave the console redirected for later tests.
    /// </summary>
    static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>From the main menu to the chosen level list.</summary>
    static void Menu(string mode)
    {
        Load("Main Menu");
        Click("Canvas", "OnPlayClick");
        // The mode handler takes "career", "race" or "backtomenu". Race only opens its list when
        // UnlockLevels is at least 5; otherwise the CareerLock notice appears.
        Click("Canvas", "mode", mode);
    }

    /// <summary>From the main menu to the rider shop, with a level of the mode chosen.</summary>
    static void RiderShop(string mode = "career", int level = 2)
    {
        Menu(mode);
        // Each mode has its own list object, and the level number goes to its play method as a
        // string.
        Click(mode == "career" ? "CareerLevels" : "RaceLevels", "play", level.ToString());
    }

    /// <summary>From the main menu into a level of the mode, past its objective.</summary>
    static void StartLevel(string mode, int level, bool pastObjective = true)
    {
        RiderShop(mode, level);
        // Leaves the rider screen. It only leads to BikeSelect when the selected rider is owned,
        // which rider 0 is after the constructor.
        Click("Canvas", "OnNextClick");
        Click("BikeSelect", "buttons", "next");
        // Passing false stops before the objective and leaves time frozen. Career level 1 needs
        // this because it goes to the cutscene scene, which has no objective to click.
        if (pastObjective) Click("Objective", "next");
    }

    static void StartRace(int race)
    {
        // Race mode stays locked below five career levels, so this is set before the menu is
        // opened.
        PlayerPrefs.SetInt("UnlockLevels", 5);
        StartLevel("race", race);
    }

    /// <summary>Through the checkpoint, first at the last point and over the line.</summary>
    static void WinRace()
    {
        // The order matters. The checkpoint switches the finish on, and reaching the last point
        // before any opponent does is what counts as a win.
        Enter("Checkpoint", "Player");
        Enter("LastPoint", "Player");
        Enter("Finish", "Player");
    }

    [Fact]
    public void LaunchOpensTheMainMenuAndGivesANewPlayer1000CoinsOnce()
    {
        Load("Main Menu");
        Assert.True(Active("Canvas/MainMenu"));
        // No cash is saved after the constructor, so the first load grants 1000.
        Assert.Equal(1000, Cash);

        // A saved balance of 300 survives the next load, which shows the 1000 is not granted again
        // once a balance exists.
        PlayerPrefs.SetInt("TotalCash", 300);
        Load("Main Menu");
        Assert.Equal(300, Cash);

        // With this flag set, the main menu scene opens straight on mode select, as it does after
        // leaving a finished level.
        LevelCompleteHandler.levelSelectLoad = true;
        Load("Main Menu");
        Assert.True(Active("Canvas/ModeSelect"));
        Assert.False(Active("Canvas/MainMenu"));
    }

    [Fact]
    public void MainMenuButtons()
    {
        Load("Main Menu");
        Click("Canvas", "OnSettings");
        Assert.True(Active("Canvas/Settings"));
        Click("Canvas", "OnClose");
        Assert.False(Active("Canvas/Settings"));
        Click("Canvas", "OnTilt");
        // The tilt choice is checked after a reload and one step, so it must persist across a
        // scene load rather than just being set in memory.
        Load("Main Menu");
        Wait(Step);
        Assert.True(SettingsHandler.isTilt && !SettingsHandler.isArrows);
        Click("Canvas", "OnArrows");
        Assert.True(SettingsHandler.isArrows && !SettingsHandler.isTilt);

        // Both store buttons are checked only through the OpenURL text they print, captured by
        // Printed.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Printed(() => Click("Canvas", "OnRateUs")));
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Printed(() => Click("Canvas", "OnMoreGames")));

        Click("Canvas", "OnExitClick");
        Assert.True(Active("Canvas/Exit"));
        Click("Canvas", "OnNoExit");
        Assert.False(Active("Canvas/Exit"));
        Click("Canvas", "OnExitClick");
        Click("Canvas", "OnYesExit");
        // Confirming exit sets the host's quit flag; declining only closes the dialog.
        Assert.True(Engine.quit);

        Load("Main Menu");
        Click("Canvas", "OnPlayClick");
        Assert.True(Active("Canvas/ModeSelect"));
        Assert.False(Active("Canvas/MainMenu"));
    }

    [Fact]
    public void ModeSelectOpensTheListsAndGoesBack()
    {
        Menu("career");
        Assert.True(Active("Canvas/CareerLevels"));
        Assert.False(Active("Canvas/ModeSelect"));

        PlayerPrefs.SetInt("UnlockLevels", 5);
        Menu("race");
        Assert.True(Active("Canvas/RaceLevels"));
        Click("Canvas", "mode", "backtomenu");
        Assert.True(Active("Canvas/MainMenu"));
        Assert.False(Active("Canvas/ModeSelect"));
    }

    [Fact]
    public void RaceModeStaysLockedBelowFiveCareerLevels()
    {
        PlayerPrefs.SetInt("UnlockLevels", 4);
        Menu("race");
        Assert.False(Active("Canvas/RaceLevels"));
        Assert.True(Active("Canvas/ModeSelect/CareerLock"));
        // The lock notice lasts three seconds. It is still shown at 2.5 s and gone by 3.0 s.
        Wait(2.5f);
        Assert.True(Active("Canvas/ModeSelect/CareerLock"));
        Wait(0.5f);
        Assert.False(Active("Canvas/ModeSelect/CareerLock"));
    }

    [Fact]
    public void LevelListsShowTheUnlockedLevelsAndStoreTheChoice()
    {
        PlayerPrefs.SetInt("UnlockLevels", 3);
        Menu("career");
        // One step lets the list update its locks before they are checked.
        Wait(Step);
        // With UnlockLevels 3, Lock3 is hidden and Lock4 is shown, so levels up to the saved count
        // are open.
        Assert.False(Active("Canvas/CareerLevels/Lock3"));
        Assert.True(Active("Canvas/CareerLevels/Lock4"));
        Click("CareerLevels", "play", "2");
        Assert.Equal(2, careerlevels.careerlevelindex);
        Assert.True(Active("Canvas/RiderSelect"));
        Assert.False(Active("Canvas/CareerLevels"));
        Click("Canvas", "OnBackObjClick");
        Assert.True(Active("Canvas/CareerLevels"));
        Assert.False(Active("Canvas/RiderSelect"));

        // Choosing a race this way stores index 4 and opens the objective directly, without
        // passing through the rider shop.
        Click("Canvas", "RaceLevelHandler", "4");
        Assert.Equal(4, racelevels.racelevelindex);
        Assert.True(Active("Canvas/Objective"));
        Click("Canvas", "OnBackObjClick");
        Assert.False(Active("Canvas/Objective"));
    }

    [Fact]
    public void RiderShopWrapsShowsPricesSellsAndLeadsOnWithAnOwnedRider()
    {
        RiderShop();
        // Stepping back from rider 0 wraps to rider 9, so the shop holds riders 0 to 9.
        Click("RiderSelect", "OnPreviousBike");
        Assert.Equal(9, BikeScreenHandler.bikeselected);
        Assert.True(Active("Canvas/RiderSelect/Rider9"));
        // Rider 9 costs 100 × (9 + 1) = 1000.
        Assert.Equal("1000", Shown("Canvas/RiderSelect/PriceButton/Price"));
        Click("RiderSelect", "OnNextBike");
        Assert.Equal(0, BikeScreenHandler.bikeselected);
        // Rider 0 is owned from the start, so it has no price button.
        Assert.False(Active("Canvas/RiderSelect/PriceButton"));
        Click("RiderSelect", "OnNextBike");
        Click("RiderSelect", "OnNextBike");
        // Rider 2 is not owned yet, so Next does not open the bike screen.
        Click("Canvas", "OnNextClick");
        Assert.False(Active("Canvas/BikeSelect"));

        Click("RiderSelect", "buycharacter");
        // Rider 2 costs 100 × (2 + 1) = 300, taking the balance from 1000 to 700. After the
        // purchase, the same Next click leads on.
        Assert.Equal(700, Cash);
        Assert.False(Active("Canvas/RiderSelect/BuyButton"));
        Assert.Equal("700", Shown("Canvas/RiderSelect/Balance"));
        Click("Canvas", "OnNextClick");
        Assert.True(Active("Canvas/BikeSelect"));
        Assert.False(Active("Canvas/RiderSelect"));
    }

    [Fact]
    public void RidersCostAHundredTimesTheirNumberAndAShortBalanceChargesNothing()
    {
        RiderShop();
        // The nine prices 200 + 300 + … + 1000 add up to exactly 5400, so every purchase in the
        // loop can be afforded.
        PlayerPrefs.SetInt("TotalCash", 5400);
        for (int rider = 1; rider <= 9; rider++)
        {
            Click("RiderSelect", "OnNextBike");
            int before = Cash;
            Click("RiderSelect", "buycharacter");
            // Each step moves to the next rider, and the balance drop must equal 100 × (rider +
            // 1).
            Assert.Equal(100 * (rider + 1), before - Cash);
        }

        // Wiping saved purchases while bikeselected stays 9 makes rider 9, at a price of 1000,
        // unowned again.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("TotalCash", 999);
        Click("RiderSelect", "buycharacter");
        // A balance of 999 is one short of 1000, so nothing is charged and the LowCash notice
        // shows for three seconds.
        Assert.Equal(999, Cash);
        Assert.True(Active("Canvas/RiderSelect/LowCash"));
        Wait(2.5f);
        Assert.True(Active("Canvas/RiderSelect/LowCash"));
        Wait(0.5f);
        Assert.False(Active("Canvas/RiderSelect/LowCash"));
    }

    [Fact]
    public void BikePurchaseNeeds6000Coins()
    {
        RiderShop();
        PlayerPrefs.SetInt("TotalCash", 5999);
        Click("RiderSelect", "OnBuy");
        Assert.Equal(5999, Cash);
        Assert.True(Active("Canvas/RiderSelect/LowCash"));
        // activeSelf checks the part's own flag regardless of its parents. Part2 stays on after a
        // purchase that could not be afforded.
        Assert.True(Find("Canvas/RiderSelect/Rider1/Part2").activeSelf);

        PlayerPrefs.SetInt("TotalCash", 6000);
        Click("RiderSelect", "OnBuy");
        // At exactly 6000 the purchase goes through, leaving 0 coins and 2 bikes unlocked, and
        // Part2 to Part4 are switched off.
        Assert.Equal(0, Cash);
        Assert.Equal(2, PlayerPrefs.GetInt("BikesUnlocked"));
        Assert.Equal("0", Shown("Canvas/RiderSelect/Balance"));
        for (int part = 2; part <= 4; part++) Assert.False(Find("Canvas/RiderSelect/Rider1/Part" + part).activeSelf);
    }

    [Fact]
    public void FreeCoinsComeFromACompletedVideo()
    {
        RiderShop();
        Click("RiderSelect", "OnWatchVideo");
        Assert.True(Active("Canvas/RiderSelect/VideoBox"));
        Click("RiderSelect", "VideoButton");
        Assert.False(Active("Canvas/RiderSelect/VideoBox"));
        Assert.True(Active("Canvas/RiderSelect/NoVideo"));
        // The NoVideo notice lasts six seconds. It is still shown at 5.5 s and gone by 6.0 s.
        Wait(5.5f);
        Assert.True(Active("Canvas/RiderSelect/NoVideo"));
        Wait(0.5f);
        Assert.False(Active("Canvas/RiderSelect/NoVideo"));

        HZIncentivizedAd.SetAvailableForTest(true);
        Click("RiderSelect", "OnWatchVideo");
        Click("RiderSelect", "VideoButton");
        Assert.False(Active("Canvas/RiderSelect/NoVideo"));
        // An incomplete result pays nothing, and the balance stays at the starting 1000.
        HZIncentivizedAd.ReportForTest("incentivized_result_incomplete");
        Assert.Equal(1000, Cash);
        HZIncentivizedAd.ReportForTest("incentivized_result_complete");
        // A completed result adds 100, and the balance text shows it after one step.
        Wait(Step);
        Assert.Equal(1100, Cash);
        Assert.Equal("1100", Shown("Canvas/RiderSelect/Balance"));
    }

    [Fact]
    public void BikeChoiceTogglesAndLoadsTheCutsceneOnlyForLevelOne()
    {
        RiderShop();
        Click("Canvas", "OnNextClick");
        // nextbike toggles between bike 0 and bike 1. Bike 1 is the tilt model and bike 0 the
        // heavy one, and a second press goes back to 0.
        Click("BikeSelect", "nextbike");
        Assert.Equal(1, motoselectionhandler.bikenumber);
        Assert.True(Active("Canvas/BikeSelect/Motor0/Tilt"));
        Assert.False(Active("Canvas/BikeSelect/Motor0/Heavy"));
        Click("BikeSelect", "nextbike");
        Assert.Equal(0, motoselectionhandler.bikenumber);
        Assert.True(Active("Canvas/BikeSelect/Motor0/Heavy"));
        Click("BikeSelect", "buttons", "back");
        Assert.True(Active("Canvas/RiderSelect"));
        Click("Canvas", "OnNextClick");
        Click("BikeSelect", "buttons", "next");
        // Level 2 loads the Game scene directly.
        Assert.Equal("Game", Engine.scene);

        // Level 1 goes through the cutscene scene instead of Game.
        StartLevel("career", 1, false);
        Assert.Equal("cutscene", Engine.scene);
    }

    [Fact]
    public void CutsceneStartsTheOpponentsPlaysTheGestureAndLoadsTheGame()
    {
        StartLevel("career", 1, false);
        // The opponents hold still until 15 s into the cutscene. Enemy1 then runs at 18 and the
        // cutscene camera path at 6.
        Wait(14.5f);
        Assert.Equal(0f, GameObject.Find("Enemy1").GetComponent<SplineController>().Speed);
        Wait(0.5f);
        Assert.Equal(18f, GameObject.Find("Enemy1").GetComponent<SplineController>().Speed);
        Assert.Equal(6f, GameObject.Find("Cutscene").GetComponent<SplineController>().Speed);
        Wait(4.5f);
        // By 19.5 s the gesture is set, but the scene is still the cutscene. By 22 s the Game
        // scene has loaded.
        Assert.True(GameObject.FindWithTag("cutscene").GetComponent<Animator>().GetBool("gesture"));
        Assert.Equal("cutscene", Engine.scene);
        Wait(2.5f);
        Assert.Equal("Game", Engine.scene);
    }

    [Fact]
    public void LevelStartsWithTheChosenLevelBikeAndRiderFrozenUntilTheObjective()
    {
        // Saving this flag makes rider 3 owned, so the three Next clicks below reach a rider that
        // can lead on.
        PlayerPrefs.SetInt("fourthcharacter", 1);
        RiderShop("career", 4);
        for (int rider = 1; rider <= 3; rider++) Click("RiderSelect", "OnNextBike");
        Click("Canvas", "OnNextClick");
        // Switching to bike 1 makes TiltBike the active body.
        Click("BikeSelect", "nextbike");
        Click("BikeSelect", "buttons", "next");
        Wait(Step);
        Assert.True(Active("Level4"));
        Assert.False(Active("Level1"));
        Assert.True(Active("Player Master/TiltBike"));
        Assert.False(Active("Player Master/HeavyBike"));
        Assert.True(Active("Player Master/Rider3"));
        Assert.False(Active("Player Master/Rider0"));
        // The player is placed on the chosen level's spawn point.
        Assert.Equal(Find("Level4/Spawn").transform.position, Find("Player Master").transform.position);
        Assert.True(Active("Objective/CareerGoal4"));
        // While the objective is up, time is frozen. The timer still reads 1:10, level 4's full
        // limit, after two seconds.
        Assert.Equal(0f, Time.timeScale);
        Wait(2f);
        Assert.Equal("1:10", Shown("HUD/Timer/TimerValue"));
        Click("Objective", "next");
        Assert.False(Active("Objective"));
        Assert.Equal(1f, Time.timeScale);

        // Back in the menu the shop starts at rider 0; a race chosen after the career list starts on its spawn.
        PlayerPrefs.SetInt("UnlockLevels", 5);
        Menu("career");
        // This back button returns from the career list to mode select, so race mode is chosen
        // without reloading the main menu.
        Click("Canvas", "OnBackLevelClick");
        Click("Canvas", "mode", "race");
        Click("RaceLevels", "play", "2");
        Click("Canvas", "OnNextClick");
        Click("BikeSelect", "buttons", "next");
        Click("Objective", "next");
        Assert.True(Active("Race2"));
        Assert.True(Active("Player Master/Rider0"));
        Assert.Equal(Find("Race2/Spawn").transform.position, Find("Player Master").transform.position);
    }

    [Fact]
    public void TimeAttackCountsDownAndEndsTheGameAtZero()
    {
        StartLevel("career", 2);
        // Level 2 starts at 1:30, and one second later shows 1:29.
        Assert.Equal("1:30", Shown("HUD/Timer/TimerValue"));
        Wait(1f);
        Assert.Equal("1:29", Shown("HUD/Timer/TimerValue"));
        // After 90 seconds in total, no game over is shown yet. By 92 seconds it has appeared,
        // with the pause button hidden, the player's body kinematic and time stopped.
        Wait(89f);
        Assert.False(Active("GameOver"));
        Wait(2f);
        Assert.True(Active("GameOver"));
        Assert.False(Active("HUD/PauseButton"));
        Assert.True(Find("Player Master").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TimeLimitsOfCareerLevelsAndRaces()
    {
        // Career limits by level: level 1 has 2:00, levels 2 and 3 have 1:30, and levels 4 to 10
        // have 1:10. Every race has 1:20.
        string[] career = { "2:00", "1:30", "1:30", "1:10", "1:10", "1:10", "1:10", "1:10", "1:10", "1:10" };
        for (int level = 1; level <= 10; level++)
        {
            // Setting the index and loading Game directly skips the menus. The array is indexed
            // with level − 1 because levels start at 1.
            careerlevels.careerlevelindex = level;
            Load("Game");
            Click("Objective", "next");
            Assert.Equal(career[level - 1], Shown("HUD/Timer/TimerValue"));
        }
        for (int race = 1; race <= 10; race++)
        {
            racelevels.racelevelindex = race;
            Load("Game");
            Click("Objective", "next");
            Assert.Equal("1:20", Shown("HUD/Timer/TimerValue"));
        }
    }

    [Fact]
    public void CrashOffersAVideoToContinue()
    {
        StartLevel("career", 2);
        Crash();
        // A first crash offers to continue with a video.
        Assert.True(Active("Video Master/ContinuePrompt"));
        Click("HUD", "OnNo");
        Assert.False(Active("Video Master/ContinuePrompt"));
        // After declining, the HUD and normal time carry on for half a second. By one second the
        // game over screen replaces them and time stops.
        Wait(0.5f);
        Assert.True(Active("HUD/BikeUI"));
        Assert.Equal(1f, Time.timeScale);
        Wait(0.5f);
        Assert.True(Active("GameOver"));
        Assert.False(Active("HUD/BikeUI"));
        Assert.Equal(0f, Time.timeScale);

        Click("GameOver", "OnRestartClick");
        Click("Objective", "next");
        Crash();
        Click("HUD", "OnYes");
        // Accepting sets watched. A later crash in the same run shows no prompt and only sets
        // crashed.
        Assert.True(BikeAnimation.watched);
        Assert.False(Active("Video Master/ContinuePrompt"));
        Crash();
        Assert.False(Active("Video Master/ContinuePrompt"));
        Assert.True(BikeAnimation.crashed);
    }

    [Fact]
    public void CareerFinishUnlocksTheNextLevelPaysAndClearsTheScreen()
    {
        PlayerPrefs.SetInt("UnlockLevels", 2);
        StartLevel("career", 2);
        Enter("Finish", "Player");
        Assert.True(Active("LevelComplete"));
        Assert.True(Active("WinText"));
        // Finishing level 2 with 2 levels unlocked raises the count to 3. It also pays 100 coins,
        // 1000 to 1100, and stops time.
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevels"));
        Assert.Equal(1100, Cash);
        Assert.Equal(0f, Time.timeScale);
        // After three seconds the win text, fireworks, bike UI and pause button are gone, and the
        // body is kinematic.
        Wait(3f);
        Assert.False(Active("WinText"));
        Assert.False(Active("Fireworks"));
        Assert.False(Active("HUD/BikeUI"));
        Assert.False(Active("HUD/PauseButton"));
        Assert.True(Find("Player Master").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void ReplayingALowerLevelUnlocksNothing()
    {
        PlayerPrefs.SetInt("UnlockLevels", 3);
        StartLevel("career", 2);
        Enter("Finish", "Player");
        // Level 2 is below the 3 already unlocked, so the count stays 3, but the 100-coin reward
        // is still paid.
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevels"));
        Assert.Equal(1100, Cash);
    }

    [Fact]
    public void LevelCompleteAndRaceFinishScreensLeadOn()
    {
        StartLevel("career", 2);
        Enter("Finish", "Player");
        Click("LevelComplete", "OnRestart");
        Click("Objective", "next");
        Assert.Equal("Game", Engine.scene);
        Assert.True(Active("Level2"));
        Assert.False(Active("LevelComplete"));
        Enter("Finish", "Player");
        // OnNext from a career finish goes back to the main menu scene, which opens on mode
        // select.
        Click("LevelComplete", "OnNext");
        Assert.Equal("Main Menu", Engine.scene);
        Assert.True(Active("Canvas/ModeSelect"));

        StartLevel("career", 2);
        Enter("Finish", "Player");
        Click("LevelComplete", "OnMainMenu");
        Assert.True(Active("Canvas/MainMenu"));

        StartRace(2);
        WinRace();
        Click("RaceFinish", "OnRestart");
        Click("Objective", "next");
        Assert.True(Active("Race2"));
        WinRace();
        Click("RaceFinish", "OnNext");
        Click("Objective", "next");
        // OnNext from a race finish advances the race index from 2 to 3 and loads that race.
        Assert.Equal(3, racelevels.racelevelindex);
        Assert.True(Active("Race3"));
        WinRace();
        Click("RaceFinish", "OnMainMenu");
        Assert.True(Active("Canvas/MainMenu"));
    }

    [Fact]
    public void GameOverAndPauseScreensLeadOn()
    {
        StartLevel("career", 2);
        Crash();
        Click("HUD", "OnNo");
        Wait(1f);
        // The game over restart reloads Game with time running again. Pause restart also closes
        // the menu and resets the time scale to 1.
        Click("HUD", "OnRestart");
        Assert.Equal("Game", Engine.scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("GameOver"));
        Click("HUD", "OnPauseClick");
        Click("HUD", "OnRestartClickPause");
        Assert.False(Active("PauseMenu"));
        Assert.Equal(1f, Time.timeScale);
        Click("HUD", "OnMainMenu");
        Assert.True(Active("Canvas/MainMenu"));

        StartLevel("career", 2);
        Click("HUD", "OnPauseClick");
        Click("HUD", "OnMainMenuClickPause");
        Assert.True(Active("Canvas/MainMenu"));
        // Leaving through the pause menu also puts the time scale back to 1, so the menus are not
        // frozen.
        Assert.Equal(1f, Time.timeScale);

        StartLevel("career", 2);
        Crash();
        Click("HUD", "OnNo");
        Wait(1f);
        Click("GameOver", "OnMainMenuClick");
        Assert.True(Active("Canvas/MainMenu"));
    }

    [Fact]
    public void RaceCountsDownAndCountsLaps()
    {
        StartRace(2);
        // A race starts with the countdown at 3 and lap 1, and shows the position text.
        Assert.Equal("3", Shown("Race2/Countdown"));
        Assert.Equal("1", Shown("HUD/Lap/LapValue"));
        Assert.True(Active("HUD/Position"));
        Wait(1f);
        Assert.Equal("2", Shown("Race2/Countdown"));
        Wait(1f);
        Assert.Equal("1", Shown("Race2/Countdown"));
        Wait(1f);
        // The countdown ticks once a second to "Go Go Go...!!", and the text is empty at five
        // seconds.
        Assert.Equal("Go Go Go...!!", Shown("Race2/Countdown"));
        Wait(2f);
        Assert.Equal("", Shown("Race2/Countdown"));
        Assert.False(Active("Race2/Finish"));
        Enter("Checkpoint", "Player");
        // The checkpoint raises the lap to 2, hides itself and shows the finish line.
        Assert.Equal("2", Shown("HUD/Lap/LapValue"));
        Assert.False(Active("Race2/Checkpoint"));
        Assert.True(Active("Race2/Finish"));

        StartRace(3);
        // In race 3 the checkpoint also swaps barrier B for barrier A, and the Remover trigger
        // swaps them back.
        Assert.True(Active("Race3/BarrierB"));
        Enter("Checkpoint", "Player");
        Assert.Equal("2", Shown("HUD/Lap/LapValue"));
        Assert.True(Active("Race3/Finish"));
        Assert.True(Active("Race3/BarrierA"));
        Assert.False(Active("Race3/BarrierB"));
        Enter("Remover", "Player");
        Assert.False(Active("Race3/BarrierA"));
        Assert.True(Active("Race3/BarrierB"));
    }

    [Fact]
    public void RaceResultComesFromTheLastPoint()
    {
        PlayerPrefs.SetInt("UnlockRaceLevels", 2);
        StartRace(2);
        WinRace();
        Enter("LastPoint", "Opponent1");
        // The player reached the last point first, so an opponent arriving afterwards does not
        // turn the result into a loss.
        Assert.Equal("You WOn", Shown("HUD/Position"));
        Assert.False(Active("GameOver"));
        Assert.True(Active("RaceFinish"));
        Assert.True(Active("Fireworks"));
        Wait(3f);
        // After three seconds the race unlock count rises from 2 to 3 and 100 coins are paid.
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockRaceLevels"));
        Assert.Equal(1100, Cash);
        Assert.False(Active("HUD/BikeUI"));

        StartRace(2);
        Enter("LastPoint", "Opponent1");
        // An opponent at the last point before the player means a loss, which brings up game over
        // with time stopped.
        Assert.Equal("You Lose", Shown("HUD/Position"));
        Assert.True(Active("GameOver"));
        Assert.Equal(0f, Time.timeScale);

        StartRace(2);
        Enter("Checkpoint", "Player");
        Enter("Finish", "Opponent2");
        // An opponent crossing the finish stops only its own spline controller; the other opponent
        // keeps moving.
        Assert.False(GameObject.Find("Opponent2").GetComponent<SplineController>().enabled);
        Assert.True(GameObject.Find("Opponent1").GetComponent<SplineController>().enabled);
    }

    [Fact]
    public void RaceWinsNeverLowerTheUnlocksNorPassTen()
    {
        PlayerPrefs.SetInt("UnlockRaceLevels", 5);
        StartRace(2);
        WinRace();
        Wait(3f);
        // Winning race 2 with 5 races unlocked leaves the count at 5; it is never lowered.
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockRaceLevels"));

        PlayerPrefs.SetInt("UnlockRaceLevels", 9);
        racelevels.racelevelindex = 9;
        Load("Game");
        Click("Objective", "next");
        WinRace();
        Wait(3f);
        // Winning race 9 raises the count to 10. Winning race 10 afterwards leaves it at 10, so it
        // never passes ten.
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockRaceLevels"));
        Click("RaceFinish", "OnNext");
        Click("Objective", "next");
        WinRace();
        Wait(3f);
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockRaceLevels"));
    }

    [Fact]
    public void PauseFreezesTheGameAndResumeBringsTheHudBack()
    {
        StartRace(2);
        Click("HUD", "OnPauseClick");
        Assert.True(Active("PauseMenu"));
        Assert.False(Active("HUD/BikeUI"));
        Assert.False(Active("HUD/Coins"));
        Assert.Equal(0f, Time.timeScale);
        Wait(2f);
        // The countdown does not advance during the two paused seconds.
        Assert.Equal("3", Shown("Race2/Countdown"));
        Click("HUD", "OnResumeClickPause");
        Assert.False(Active("PauseMenu"));
        Assert.True(Active("HUD/BikeUI"));
        Assert.True(Active("HUD/Coins"));
        Assert.True(Active("HUD/Lap"));
        Assert.True(Active("HUD/Position"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void DashboardShowsSpeedGearAndNeedleUntilTheFinish()
    {
        StartLevel("career", 2);
        Ride(60.7f, 3, 45f);
        Wait(Step);
        // A speed of 60.7 is shown as "60", so the fraction is dropped. Gear 3 shows green, and an
        // input of 45 turns the needle to −45 on z.
        Assert.Equal("60", Shown("HUD/BikeUI/Speed"));
        Assert.Equal("3", Shown("HUD/BikeUI/Gear"));
        Assert.Equal(Color.green, Find("HUD/BikeUI/Gear").GetComponent<Text>().color);
        Assert.Equal(-45f, Find("HUD/BikeUI/Needle").transform.rotation.eulerAngles.z);
        Ride(20f, 0, 0f);
        Wait(Step);
        // Gear 0 above standstill shows R in red.
        Assert.Equal("R", Shown("HUD/BikeUI/Gear"));
        Assert.Equal(Color.red, Find("HUD/BikeUI/Gear").GetComponent<Text>().color);
        Ride(1f, 3, 0f);
        Wait(Step);
        // At a speed of 1 the gear shows N in white, even with gear 3 given.
        Assert.Equal("N", Shown("HUD/BikeUI/Gear"));
        Assert.Equal(Color.white, Find("HUD/BikeUI/Gear").GetComponent<Text>().color);

        Ride(60f, 3, 0f);
        Enter("Finish", "Player");
        Wait(Step);
        // After the finish, the dashboard reads 0 and N even though the ride input is still 60 in
        // gear 3.
        Assert.Equal("0", Shown("HUD/BikeUI/Speed"));
        Assert.Equal("N", Shown("HUD/BikeUI/Gear"));
    }

    [Fact]
    public void CoinPickupAddsOneAndDisappears()
    {
        StartLevel("career", 2);
        Enter("Coin", "Player");
        // Each coin adds exactly one to the saved cash. The coin then hides itself and the HUD
        // counter shows the new total.
        Assert.Equal(1001, Cash);
        Assert.False(Active("Level2/Coin"));
        Assert.Equal("1001", Shown("HUD/Coins"));
    }

    [Fact]
    public void WaterSplashAndOpponentAnimationFollowTheSpeed()
    {
        StartRace(2);
        GameObject.Find("Opponent1").GetComponent<SplineController>().Speed = 12f;
        Wait(Step);
        // The opponent's animator speed parameter takes its spline speed, 12, after one step.
        Assert.Equal(12f, GameObject.Find("Opponent1").GetComponent<Animator>().GetFloat("speed"));

        StartLevel("career", 2);
        Enter("Water", "Player");
        Ride(60f, 3, 0f);
        Wait(Step);
        // While the player is in water at speed 60, the splash size is 2. Leaving the water
        // switches the splash off.
        Assert.Equal(2f, Find("Player Master/Splash").GetComponent<ParticleSystem>().startSize);
        Assert.True(Host.Leave("Water", "Player"));
        Assert.False(Active("Player Master/Splash"));
    }

    [Fact]
    public void SplashSizeHasFourBands()
    {
        StartLevel("career", 2);
        Enter("Water", "Player");
        Assert.True(Host.Leave("Water", "Player"));
        // Staying in the water again switches the hidden splash back on.
        Enter("Water", "Player");
        // Each pair is a speed and the splash size expected at it: 51 gives 2, 49 gives 1.6, 29
        // gives 1 and 9 gives 0. So the band edges lie between these speeds.
        foreach (var band in new[] { (51f, 2f), (49f, 1.6f), (29f, 1f), (9f, 0f) })
        {
            Ride(band.Item1, 3, 0f);
            // One step lets the splash pick up the new speed before its size is read.
            Wait(Step);
            Assert.True(Active("Player Master/Splash"));
            Assert.Equal(band.Item2, Find("Player Master/Splash").GetComponent<ParticleSystem>().startSize);
        }
    }
}
