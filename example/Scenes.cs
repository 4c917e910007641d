// The three scenes that the scripts load by name, built from the project's own components. Every object
// is an empty placeholder: no art.
using System;
using System.Linq;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Engine.Load calls this through Engine.build after emptying the object lists and before it
    /// marks the scene loaded, so nothing built here gets Awake or OnEnable until Load refreshes
    /// each root afterwards. An unknown name prints a message and leaves the scene empty.
    /// </summary>
    static void Build(string scene)
    {
        switch (scene)
        {
            case "Main Menu": MainMenu(); break;
            case "cutscene": Cutscene(); break;
            case "Game": Game(); break;
            default: Console.WriteLine("no scene " + scene); break;
        }
    }

    /// <summary>
    /// During Build, the refresh that SetActive triggers does nothing, because the engine is not
    /// loaded yet. An object made inactive here also keeps every descendant out of GameObject.Find
    /// and out of Show, since both check activeInHierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        if (parent != null) o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// The label's object takes the given activity, and the Text is the only component it gets
    /// besides its Transform.
    /// </summary>
    static Text Label(string name, GameObject parent, bool active = true)
    {
        return Make(name, parent, active).AddComponent<Text>();
    }

    /// <summary>
    /// Passes the indexes 0 to 9 in order, so element i of the array is what make built for i.
    /// Callers that name objects by i + 1 get names 1 to 10.
    /// </summary>
    static GameObject[] Ten(Func<int, GameObject> make) { return Enumerable.Range(0, 10).Select(make).ToArray(); }

    static void MainMenu()
    {
        Make("Main Camera").AddComponent<AudioSource>();
        GameObject canvas = Make("Canvas");
        // These panels start inactive under the active Canvas. A click on any of them, or on
        // anything inside them, reports no active object until a script switches the panel on.
        GameObject mainMenu = Make("MainMenu", canvas, false);
        GameObject settings = Make("Settings", canvas, false);
        GameObject exit = Make("Exit", canvas, false);
        GameObject modeSelect = Make("ModeSelect", canvas, false);
        // CareerLock sits inside ModeSelect, so it counts as active only when both it and
        // ModeSelect are on.
        GameObject careerLock = Make("CareerLock", modeSelect, false);
        GameObject careerList = Make("CareerLevels", canvas, false);
        GameObject raceList = Make("RaceLevels", canvas, false);
        GameObject riders = Make("RiderSelect", canvas, false);
        GameObject bikes = Make("BikeSelect", canvas, false);
        GameObject objective = Make("Objective", canvas, false);
        GameObject loading = Make("Loading", canvas, false);

        careerlevels career = careerList.AddComponent<careerlevels>();
        career.careerlevel = careerList;
        career.characterselectionscreen = riders;
        // Both level lists get their own Lock1 to Lock10. The career locks are created first, so
        // GameObject.Find("Lock1") returns the career one whenever both lists are active.
        career.lockers = Ten(i => Make("Lock" + (i + 1), careerList));
        racelevels race = raceList.AddComponent<racelevels>();
        race.racelevel = raceList;
        race.characterselectionscreen = riders;
        race.lockers = Ten(i => Make("Lock" + (i + 1), raceList));

        BikeScreenHandler shop = riders.AddComponent<BikeScreenHandler>();
        shop.coins = Label("Balance", riders);
        shop.pricebtn = Make("PriceButton", riders, false);
        shop.price = Label("Price", shop.pricebtn);
        shop.buybtn = Make("BuyButton", riders, false);
        shop.nextButton = Make("NextButton", riders);
        // Prices by index: 0 gives 0, 1 gives 200, 2 gives 300, and so on up to 9, which gives
        // 1000. Only the first rider is free.
        shop.amount = Enumerable.Range(0, 10).Select(i => i == 0 ? 0 : 100 * (i + 1)).ToArray();
        shop.bikes = Ten(i => Make("Rider" + i, riders));
        // Part0 to Part4 hang under Rider1 only.
        for (int i = 0; i < 5; i++) Make("Part" + i, shop.bikes[1]);
        shop.lowCash = Make("LowCash", riders, false);
        shop.lowCash.AddComponent<LowCashHandler>();
        shop.videoBox = Make("VideoBox", riders, false);
        shop.noVideo = Make("NoVideo", riders, false);
        shop.noVideo.AddComponent<novideohandler>();

        motoselectionhandler moto = bikes.AddComponent<motoselectionhandler>();
        // Each Motor is inactive and holds an active Heavy and an inactive Tilt. Heavy becomes
        // active in hierarchy as soon as its Motor is switched on, while Tilt also needs its own
        // SetActive.
        moto.motors = Ten(i =>
        {
            GameObject motor = Make("Motor" + i, bikes, false);
            Make("Heavy", motor);
            Make("Tilt", motor, false);
            return motor;
        });
        moto.loading = loading;
        moto.bikeselection = bikes;
        moto.characterselection = riders;

        // Canvas is active, so these behaviours get Awake and OnEnable when the load finishes.
        // They get Start at the beginning of the first frame, which the first click, enter, leave,
        // crash or wait command runs.
        MinCanvasHandler menu = canvas.AddComponent<MinCanvasHandler>();
        menu.mainMenu = mainMenu;
        menu.modeSelect = modeSelect;
        menu.bikeSelect = bikes;
        menu.levelSelect = careerList;
        menu.raceLevelSelect = raceList;
        menu.characterselection = riders;
        menu.objectiveScreen = objective;
        menu.settings = settings;
        menu.loadingScreen = loading;
        menu.exitScreen = exit;
        ModeHandler mode = canvas.AddComponent<ModeHandler>();
        mode.modeSelect = modeSelect;
        mode.careerlevel = careerList;
        mode.racelevel = raceList;
        mode.mainMenu = mainMenu;
        mode.unlockcareer = careerLock;
        canvas.AddComponent<SettingsHandler>().settings = settings;
        canvas.AddComponent<configureads>();
    }

    /// <summary>A rider on a spline whose animation follows its speed.</summary>
    static GameObject SplineRider(string name, GameObject parent, string tag = "Untagged")
    {
        GameObject rider = Make(name, parent, true, tag);
        rider.AddComponent<Collider>();
        rider.AddComponent<SplineController>();
        rider.AddComponent<Animator>();
        rider.AddComponent<EnemyAnimationHandler>().oppPlayer = rider;
        return rider;
    }

    static void Cutscene()
    {
        GameObject loading = Make("Loading", null, false);
        // The Rider carries the "cutscene" tag, so GameObject.FindWithTag("cutscene") returns it.
        // It and both enemies sit at the root, active.
        Make("Rider", null, true, "cutscene").AddComponent<Animator>();
        GameObject[] enemies = { SplineRider("Enemy1", null), SplineRider("Enemy2", null) };
        GameObject camera = Make("Cutscene");
        camera.AddComponent<SplineController>();
        cutscenecontrol control = camera.AddComponent<cutscenecontrol>();
        control.loading = loading;
        control.enemies = enemies;
    }

    /// <summary>A player bike, with the rider's collider three levels below "Player Master".</summary>
    static GameObject Bike(string name, GameObject player)
    {
        // The bike starts inactive, so its Player object cannot be found by name until something
        // activates the bike. With both bikes on, GameObject.Find("Player") returns the HeavyBike
        // one, because it was made first.
        GameObject bike = Make(name, player, false);
        Make("Player", Make("Frame", bike), true, "Player").AddComponent<Collider>();
        return bike;
    }

    /// <summary>A label with its value as the second child.</summary>
    static GameObject Counter(string name, GameObject parent)
    {
        // The Transform parent setter appends each child, so the label is child 0 and the value is
        // child 1.
        GameObject counter = Make(name, parent);
        Label(name + "Label", counter);
        Label(name + "Value", counter);
        return counter;
    }

    static void Game()
    {
        Make("Master").AddComponent<AudioSource>();
        GameObject player = Make("Player Master", null, true, "Player Master");
        player.AddComponent<AudioSource>();
        player.AddComponent<Rigidbody>();
        // BikeAnimation's Start clears the static crashed and watched flags, so after its first
        // frame every load of this scene begins with neither flag set.
        player.AddComponent<BikeAnimation>();
        // Show prints the startSize of this ParticleSystem.
        Make("Splash", player).AddComponent<ParticleSystem>();
        // Index 0 is the heavy bike and index 1 the tilt bike, the order in which
        // careerlevelopponent receives them below.
        GameObject[] playerBikes = { Bike("HeavyBike", player), Bike("TiltBike", player) };
        GameObject[] riders = Ten(i => Make("Rider" + i, player));

        GameObject hud = Make("HUD");
        GameObject bikeUI = Make("BikeUI", hud);
        BikeUIHandler dashboard = bikeUI.AddComponent<BikeUIHandler>();
        dashboard.speed = Label("Speed", bikeUI);
        dashboard.gear = Label("Gear", bikeUI);
        // Made with the RectTransform type instead of through Make, because Image.rectTransform
        // casts the transform to RectTransform, and a plain Transform would make that cast throw.
        GameObject needle = new GameObject("Needle", typeof(RectTransform));
        needle.transform.parent = bikeUI.transform;
        dashboard.needle = needle.AddComponent<Image>();
        GameObject timer = Counter("Timer", hud);
        GameObject lap = Counter("Lap", hud);
        // This single inactive Position label is shared by every race's handlers below.
        Text position = Label("Position", hud, false);
        Text balance = Label("Coins", hud);
        balance.gameObject.AddComponent<CoinsHandler>().coins = balance;
        GameObject pauseButton = Make("PauseButton", hud);

        GameObject pauseMenu = Make("PauseMenu", null, false);
        GameObject gameOver = Make("GameOver", null, false);
        GameObject levelComplete = Make("LevelComplete", null, false);
        GameObject raceFinish = Make("RaceFinish", null, false);
        GameObject loading = Make("Loading", null, false);
        GameObject winText = Make("WinText", null, false);
        GameObject fireworks = Make("Fireworks", null, false);
        // ContinuePrompt must stay the first child of Video Master, because Host.Crash switches on
        // GetChild(0) of it.
        Make("ContinuePrompt", Make("Video Master"), false);
        gameOver.AddComponent<EndGameHandler>();
        levelComplete.AddComponent<LevelCompleteHandler>();

        GameObject[] levels = Ten(i =>
        {
            GameObject level = Make("Level" + (i + 1), null, false);
            // Spawn must stay the first child, since the start positions below are read with
            // GetChild(0). Level1 spawns at (100, 0, 0) and Level10 at (1000, 0, 0).
            Make("Spawn", level).transform.position = new Vector3(100f * (i + 1), 0f, 0f);
            // All ten levels use the Level1End component, each wired to the same shared screens.
            Level1End end = Make("Finish", level).AddComponent<Level1End>();
            end.levelFinish = levelComplete;
            end.pauseButton = pauseButton;
            end.timer = timer;
            end.bikeUI = bikeUI;
            end.winText = winText;
            end.fireworks = fireworks;
            // Every level's coin is wired to the same HUD Coins label.
            Make("Coin", level).AddComponent<coins>().coin = balance;
            Make("Water", level).AddComponent<PlayerWaterEffectHandler>();
            return level;
        });

        GameObject[] races = Ten(i =>
        {
            GameObject race = Make("Race" + (i + 1), null, false);
            // Races spawn along z instead: Race1 at (0, 0, 100) and Race3 at (0, 0, 300).
            Make("Spawn", race).transform.position = new Vector3(0f, 0f, 100f * (i + 1));
            Make("Start", race).AddComponent<RaceStartHandler>();
            Text countdown = Label("Countdown", race);
            countdown.gameObject.AddComponent<RaceTimerHandler>().raceTimer = countdown;
            race.AddComponent<PositionMasterHandler>().position = position;
            GameObject lastPoint = Make("LastPoint", race);
            PositionCalculation calculation = lastPoint.AddComponent<PositionCalculation>();
            calculation.position = position;
            calculation.positionui = position.gameObject;
            calculation.Gameoverui = gameOver;
            // Finish starts inactive, and the checkpoint component in each branch below holds it
            // as finishActivator.
            GameObject finish = Make("Finish", race, false);
            RaceFinishHandler line = finish.AddComponent<RaceFinishHandler>();
            line.RaceFinishScreen = raceFinish;
            line.winText = winText;
            line.position = position.gameObject;
            line.pauseButton = pauseButton;
            line.gameOver = gameOver;
            line.lastPoint = lastPoint;
            line.bikeUI = bikeUI;
            line.fireworks = fireworks;
            GameObject checkpoint = Make("Checkpoint", race);
            // Index 2 is Race3, the only race with barriers, Race3Handler and the restriction
            // components; BarrierA starts off and BarrierB on. The other nine races get
            // RaceHandler with two laps and a LapCPointHandler.
            if (i == 2)
            {
                GameObject barrier = Make("BarrierA", race, false), barrier2 = Make("BarrierB", race);
                Race3Handler laps = race.AddComponent<Race3Handler>();
                laps.lapText = lap;
                laps.position = position.gameObject;
                laps.lapcheckPoint = checkpoint;
                RestrictionSpawner spawner = checkpoint.AddComponent<RestrictionSpawner>();
                spawner.finishActivator = finish;
                spawner.restriction = barrier;
                spawner.restriction2 = barrier2;
                RestrictionRemover remover = Make("Remover", race).AddComponent<RestrictionRemover>();
                remover.restriction = barrier;
                remover.restriction2 = barrier2;
            }
            else
            {
                RaceHandler laps = race.AddComponent<RaceHandler>();
                laps.laps = 2;
                laps.lapText = lap;
                laps.position = position.gameObject;
                laps.lapcheckPoint = checkpoint;
                checkpoint.AddComponent<LapCPointHandler>().finishActivator = finish;
            }
            // Every race has its own Opp1Master and Opp2Master with the same tags, so FindWithTag
            // returns the one in the active race that was built first.
            SplineRider("Opponent1", Make("Opp1Master", race, true, "Opp1Master"), "Opponent1");
            SplineRider("Opponent2", Make("Opp2Master", race, true, "Opp2Master"), "Opponent2");
            return race;
        });

        // Its levelcomplete is the RaceFinish object it sits on.
        RaceScreenHandler raceScreen = raceFinish.AddComponent<RaceScreenHandler>();
        raceScreen.bikeUI = bikeUI;
        raceScreen.loading = loading;
        raceScreen.levelcomplete = raceFinish;
        raceScreen.careerattack = levels;
        raceScreen.raceattack = races;

        GameObject game = Make("Game");
        LevelHandler levelHandler = game.AddComponent<LevelHandler>();
        levelHandler.levels = levels;
        levelHandler.race = races;
        levelHandler.playerbike = playerBikes;
        game.AddComponent<bikeplayerhandler>().player = riders;
        careerlevelopponent start = game.AddComponent<careerlevelopponent>();
        start.heavybike = playerBikes[0];
        start.tiltbike = playerBikes[1];
        // Start positions come from the first child of each level and race, which is its Spawn
        // object.
        start.careerposition = levels.Select(l => l.transform.GetChild(0).gameObject).ToArray();
        start.raceposition = races.Select(r => r.transform.GetChild(0).gameObject).ToArray();
        CrashHandler crash = game.AddComponent<CrashHandler>();
        crash.gameOver = gameOver;
        crash.pauseButton = pauseButton;
        crash.lap = lap;
        crash.position = position.gameObject;
        crash.bikeUI = bikeUI;
        FreeModeCrash freeMode = game.AddComponent<FreeModeCrash>();
        freeMode.gameOver = gameOver;
        freeMode.pauseButton = pauseButton;
        game.AddComponent<DustParticlesHandler>();
        TimerHandler clock = hud.AddComponent<TimerHandler>();
        clock.timeText = timer;
        clock.gameOver = gameOver;
        clock.pauseButton = pauseButton;
        clock.bikeUI = bikeUI;
        clock.loading = loading;
        PauseHandler pause = hud.AddComponent<PauseHandler>();
        pause.pauseMenu = pauseMenu;
        pause.lapText = lap;
        pause.positionText = position.gameObject;
        pause.bikeUI = bikeUI;
        pause.coins = balance.gameObject;

        // Last, so that its Start freezes the level after the scripts that set the time scale to 1.
        GameObject objectiveUI = Make("Objective");
        // Frame sends Start in the order the components were added, so adding this one after all
        // the others makes its Start run last in the first frame.
        ObjectiveHandler objective = objectiveUI.AddComponent<ObjectiveHandler>();
        objective.objectiveui = objectiveUI;
        // CareerGoal1 to CareerGoal10 and RaceGoal1 to RaceGoal10 start inactive inside the active
        // Objective.
        objective.careerobjective = Ten(i => Make("CareerGoal" + (i + 1), objectiveUI, false));
        objective.raceobjective = Ten(i => Make("RaceGoal" + (i + 1), objectiveUI, false));
    }
}
