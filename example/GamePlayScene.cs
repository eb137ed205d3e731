/*
 * Builds the GamePlay scene in code. Register hands Build to the engine host under the scene name,
 * and nothing is built until the host calls it. Build makes the flow, sound, billing and loading
 * objects, then the main menu, the level and robot selection screens and the level hierarchy, and
 * last the prefabs. Small helpers create named objects under a parent and add components whose
 * fields are set by a callback. They also make buttons whose click listeners are handler methods,
 * so the Commands click command reaches them by name. The static prefabs root is set at the start
 * of Build because a level places its enemy template under it. BuildPrefabs runs last because it
 * wires every minigun and launcher already in the host's object list.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Effects;

/// <summary>
/// The scene "GamePlay" as its scene file would hold it: objects named after the fields that
/// hold them, the game's components with their fields set, and each button wired to the handler
/// that its name says. Art is left out: a model is an empty object.
/// </summary>
public static class GamePlayScene
{
    /// <summary>
    /// The name the scene is registered under.
    /// </summary>
    public const string Name = "GamePlay";
    /// <summary>
    /// Index of the last level model and of the only contract card. BuildLevel makes models 0 to
    /// 17, so 17 is also the child index used to find the battle model.
    /// </summary>
    public const int RobotBattleLevel = 17;
    /// <summary>
    /// Inactive root holding templates: the battle's enemy robot and the explosion, rocket, shell
    /// and impact objects.
    /// </summary>
    static GameObject prefabs;

    public static void Register() => EngineHost.RegisterScene(Name, Build);

    /// <summary>
    /// The parent is set before the local position, so x, y and z are relative to the parent. For
    /// example, AimEnd at z 40 sits 40 units ahead of its gun. The active flag is applied last.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The setter runs right after the component is added, so its fields, and any objects the
    /// setter creates, are in place before the component is returned.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Each action becomes a click listener in the given order, so one click runs all of them from
    /// first to last.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, params Action[] clicks)
    {
        var go = Obj(name, parent);
        var button = Add<Button>(go);
        foreach (var click in clicks) button.onClick.AddListener(click);
        return go;
    }

    /// <summary>
    /// Bars start full unless a fill is given.
    /// </summary>
    static Image Bar(string name, GameObject parent, float fill = 1) => Add<Image>(Obj(name, parent), i => i.fillAmount = fill);
    static Text Label(string name, GameObject parent, string text = "") => Add<Text>(Obj(name, parent), t => t.text = text);
    static Collider Col(GameObject go, float radius, bool trigger = false) => Add<Collider>(go, c => { c.radius = radius; c.isTrigger = trigger; });
    static AudioClip Clip(string name, float length = 1) => new AudioClip { name = name, length = length };

    /// <summary>
    /// Each clip is registered under its own name, and the first one listed becomes the default
    /// clip.
    /// </summary>
    static Animation Anim(GameObject go, params (string name, float length)[] clips)
    {
        var anim = Add<Animation>(go);
        foreach (var (name, length) in clips) anim.AddClip(new AnimationClip { name = name, length = length }, name);
        anim.clip = anim[clips[0].name].clip;
        return anim;
    }

    /// <summary>An object with a SkinnedMeshRenderer on its child 1, as the drop point and the final spot expect.</summary>
    static GameObject Marked(string name, GameObject parent, float x, float z)
    {
        var go = Obj(name, parent, true, x, 0, z);
        Col(go, 2, true);
        // Marker is made before Person so that Person is child 1.
        Add<SimpleRotate>(Obj("Marker", go));
        Add<SkinnedMeshRenderer>(Obj("Person", go));
        return go;
    }

    static void Build()
    {
        ConsoliAds.Instance.productName = "Robot game";
        // The prefab root must exist before BuildLevel, which puts the battle enemy under it.
        prefabs = Obj("Prefabs", null, false);
        var flow = Obj("GameFlow");
        var gameFlow = Add<GameFlowHandler>(flow);
        Add<DailyRewardManager>(flow);
        BuildSound();
        // Seven SKUs, one per ID, in list order.
        Add<GSSInAppPurchases>(Obj("Billing"), b => b.SKUS = Enumerable.Range(0, 7).Select(i => new SKU
        {
            ID = new[] { "remove_ads", "unlock_all_levels", "coins_1000", "double_time", "double_health", "double_stamina", "unlock_all_robots" }[i]
        }).ToArray());
        // The layer image is made inside the setter as a child of the loading object.
        Add<LoadingHandler>(Obj("Loading"), l => { l.LoadingLayer = Add<Image>(Obj("LoadingLayer", l.gameObject)); l.alphaDecreaseAmount = 0.05f; });

        // All three screens exist, inactive, before the builders run, because the menu stores the
        // level selection screen and each selection screen stores the other.
        var level = Obj("Level", null, false);
        var levelSelection = Obj("LevelSelection", null, false);
        var robotSelection = Obj("RobotSelection", null, false);
        gameFlow.mainMenu = BuildMainMenu(levelSelection);
        gameFlow.robotSelection = robotSelection;
        BuildLevelSelection(levelSelection, robotSelection);
        BuildRobotSelection(robotSelection, levelSelection);
        gameFlow.level = level;
        gameFlow.robots = BuildLevel(level);
        // This runs last because it scans for the guns and launchers that BuildLevel created.
        BuildPrefabs();
    }

    static void BuildSound()
    {
        var go = Obj("SoundManager");
        var sound = Add<SoundManager>(go);
        // Each source is a child of the sound manager and plays a one-second clip of its own name.
        // Only Effects doesn't loop.
        AudioSource Source(string name, bool loop) => Add<AudioSource>(Obj(name, go), s => { s.loop = loop; s.clip = Clip(name); });
        sound.mainMenuMusic = Source("MainMenuMusic", true);
        sound.selectionScreenMusic = Source("SelectionScreenMusic", true);
        sound.gpMusic = Source("GameplayMusic", true);
        sound.warningBeep = Source("WarningBeep", true);
        sound.miniGunFire = Source("MiniGunFire", true);
        sound.carEngine = Source("CarEngine", true);
        sound.ignitionFailure = Source("IgnitionFailure", true);
        sound.effects = Source("Effects", false);
        // The single clips below carry their own lengths in seconds.
        sound.buttonClick = Clip("buttonClick", 0.2f);
        sound.levelComplete = Clip("levelComplete", 2);
        sound.coin = Clip("coin", 0.5f);
        sound.robotDeath = Clip("robotDeath", 1);
        sound.levelFail = Clip("levelFail", 2);
        sound.stamp = Clip("stamp", 0.3f);
        sound.claimReward = Clip("claimReward", 1);
        sound.scroll = Clip("scroll", 0.5f);
        sound.dialogueBox = Clip("dialogueBox", 0.3f);
        sound.blast = Clip("blast", 1);
        sound.carCrash = Clip("carCrash", 1);
        sound.ouch = Clip("ouch", 0.5f);
        sound.rocketFired = Clip("rocketFired", 0.8f);
    }

    static GameObject BuildMainMenu(GameObject levelSelection)
    {
        // The menu starts inactive. Its buttons are active children and its dialogues are hidden
        // children that the handler keeps.
        var menu = Obj("MainMenu", null, false);
        var handler = Add<MainMenuHandler>(menu);
        handler.levelSelection = levelSelection;
        Btn("AboutUs", menu, handler.AboutUsClicked);
        Btn("Settings", menu, handler.SettingsClicked);
        Btn("Play", menu, handler.PlayButtonClicked);
        handler.settingsDialogue = Obj("SettingsDialogue", menu, false);
        handler.storeDialogue = Obj("StoreDialogue", menu, false);

        handler.rateUsDialogue = Obj("RateUsDialogue", menu, false);
        var rate = Add<RateUsHandler>(handler.rateUsDialogue);
        Btn("Rate", rate.gameObject, rate.RateUsClicked);
        Btn("NotNow", rate.gameObject, rate.NotNowClicked);
        Btn("Never", rate.gameObject, rate.NeverClicked);

        handler.aboutUsDialogue = Obj("AboutUsDialogue", menu, false);
        var about = Add<AboutUsHandler>(handler.aboutUsDialogue);
        Btn("Facebook", about.gameObject, about.Fb);
        Btn("YouTube", about.gameObject, about.Yt);
        Btn("Website", about.gameObject, about.Gplus);
        Btn("Twitter", about.gameObject, about.Tw);
        Btn("MoreApps", about.gameObject, about.MoreAppsButton);
        Btn("PrivacyPolicy", about.gameObject, about.PrivacyPolicy);
        Btn("AboutBack", about.gameObject, about.BackButtonClicked);

        handler.dailyAwardDialogue = Obj("DailyAwardDialogue", menu, false);
        var award = Add<DailyAwardHandler>(handler.dailyAwardDialogue);
        Btn("Claim", award.gameObject, award.ClaimAwardClicked);

        // The same object is the handler's dummy environment and the parent of the live menu
        // scenery.
        var environment = handler.dummyEnvironment = Obj("MenuEnvironment", menu);
        var live = Add<MainMenuLive>(environment);
        live.groundcar = Obj("GroundCar", environment);
        live.groundcam = Obj("GroundCam", environment);
        live.converter = Obj("Converter", environment, false);
        live.flyingcar = Obj("FlyingCar", environment, false);
        live.flyingcar.transform.localRotation = Quaternion.Euler(10, 90, 30);
        live.flyingcarcam = Obj("FlyingCarCam", environment, false);
        live.enemyspawner = Obj("EnemySpawner", environment, false);
        var plane = Obj("EnemyPlane", live.enemyspawner);
        // The Rigidbody is added to the plane inside the setter, so the force script drives the
        // plane's own body.
        Add<RandomForceScript>(plane, r => r.rb = Add<Rigidbody>(plane));
        return menu;
    }

    static void BuildLevelSelection(GameObject screen, GameObject robotSelection)
    {
        var handler = Add<LevelSelectionScript>(screen);
        handler.robotSelection = robotSelection;
        handler.realLoading = Obj("LevelSelectionLoading", screen, false);
        handler.dummyEnv = Obj("LevelSelectionEnvironment", screen);
        handler.simpleLevels = Obj("SimpleLevels", screen);
        var cards = Obj("LevelCards", handler.simpleLevels);
        handler.levelCards = cards.transform;
        // The bound is inclusive, so TotalLevels + 1 cards are built, numbered from 0.
        for (int i = 0; i <= GameConstants.TotalLevels; i++)
        {
            // Each pass gets its own copy. Otherwise every lambda would share i and see
            // TotalLevels + 1 after the loop.
            int n = i;
            // Each card is a button named Level plus its number, with WatchVideo and Lock buttons
            // as children, for example Level4, WatchVideo4 and Lock4.
            var card = Btn("Level" + n, cards, () => handler.LevelCardClicked(n));
            Btn("WatchVideo" + n, card, () => handler.watchVideoToPlay(n));
            Btn("Lock" + n, card, handler.LockClicked);
        }
        handler.unlockAllButton = Btn("UnlockAllLevels", screen, handler.unloackAllButtonClicked);
        Btn("LevelSelectionBack", screen, handler.backButtonPressed);
        Btn("Contracts", handler.simpleLevels, handler.ContractsButtonUp);
        var contracts = Obj("ContractCards", screen);
        // The contract screen holds a single card, for the robot battle level, next to its back
        // button.
        Btn("Contract" + RobotBattleLevel, contracts, () => handler.LevelCardClicked(RobotBattleLevel));
        Btn("BackToLevels", contracts, handler.BackToSimpleLevelsPressed);
    }

    static void BuildRobotSelection(GameObject screen, GameObject levelSelection)
    {
        // Five robots: each details array has one entry per robot index from 0 to 4. For example,
        // robot 2 costs 1000 coins and has stamina 0.6 and health 0.7. Sprites follow the same
        // index.
        var shop = Add<RobotSelectionHandler>(screen);
        shop.levelSelection = levelSelection;
        // The load screen is a root object, so its active state doesn't follow this screen's.
        shop.loadScreen = Obj("LoadScreen", null, false);
        shop.stamina = Bar("StaminaStat", screen);
        shop.health = Bar("HealthStat", screen);
        shop.energy = Bar("EnergyStat", screen);
        shop.power = Bar("PowerStat", screen);
        shop.cost = Label("Cost", screen);
        shop.totalCoinsText = Label("TotalCoins", screen);
        shop.staminaDetails = new[] { 0.4f, 0.5f, 0.6f, 0.8f, 1f };
        shop.healthDetails = new[] { 0.4f, 0.55f, 0.7f, 0.85f, 1f };
        shop.energyDetails = new[] { 0.3f, 0.5f, 0.6f, 0.75f, 1f };
        shop.powerDetails = new[] { 0.35f, 0.5f, 0.65f, 0.8f, 1f };
        shop.costDetails = new[] { 0, 500, 1000, 1500, 2000 };
        shop.robotSprites = Enumerable.Range(0, 5).Select(i => Obj("RobotSprite" + i, screen, false)).ToArray();
        shop.selectedImage = Obj("SelectedImage", screen);
        shop.selectButton = Btn("Select", screen, shop.SelectClicked);
        shop.buyButton = Btn("Buy", screen, shop.BuyClicked);
        Anim(shop.buyButton, ("Pulse", 1));
        shop.unloackAllButton = Btn("UnlockAllRobots", screen, shop.unlockAllButtonClicked);
        // The right arrow passes false and the left arrow passes true.
        shop.rightArrow = Btn("RightArrow", screen, () => shop.ArrowClicked(false));
        shop.leftArrow = Btn("LeftArrow", screen, () => shop.ArrowClicked(true));
        shop.backButton = Btn("RobotSelectionBack", screen, shop.BackClicked);
        shop.watchVideoButton = Btn("WatchVideoForCoins", screen, shop.watchVideoToGetCoins);
        Btn("BuyCoins", screen, shop.PurchaseCoinsDialogue);
        shop.purchaseCoinsDialogue = Obj("PurchaseCoinsDialogue", screen, false);
        shop.confirmationDialogue = Obj("ConfirmationDialogue", screen, false);
        shop.yesButton = Btn("Yes", shop.confirmationDialogue, shop.YesClicked);
        Anim(shop.yesButton, ("Pulse", 1));
        shop.noButton = Btn("No", shop.confirmationDialogue, shop.NoClicked);
        shop.purchaseSuccessfulDialogue = Obj("PurchaseSuccessfulDialogue", screen, false);
        // The success dialogue's OK passes false and the not-enough-coins OK passes true.
        shop.okButton = Btn("OK", shop.purchaseSuccessfulDialogue, () => shop.OkButtonClicked(false));
        Anim(shop.okButton, ("Pulse", 1));
        shop.notEnoughCoinsDialogue = Obj("NotEnoughCoinsDialogue", screen, false);
        Btn("NotEnoughOK", shop.notEnoughCoinsDialogue, () => shop.OkButtonClicked(true));
    }

    static GameObject[] BuildLevel(GameObject level)
    {
        // Builds the HUD, the robot camera, the five robots, their control buttons and dialogues,
        // the jet, the bike and the level models. It returns the robots for the game flow.
        var hud = Obj("HUD", level);
        var ui = Add<GpUiManager>(hud);
        ui.timeDecreaseAmount = 0.01f;
        ui.staminaIncreaseAmount = 0.05f;
        ui.staminaDecreaseAmount = 0.1f;
        ui.timerFiller = Bar("Timer", hud);
        ui.healthBarFiller = Bar("Health", hud);
        ui.staminaFiller = Bar("Stamina", hud);
        ui.criminalCount = Label("EnemyCount", hud);
        ui.map = Obj("Map", hud);
        ui.jetmap = Obj("JetMap", hud);
        ui.GlowImage = Obj("GlowImage", hud, false);

        var robotCam = Obj("RobotCam", level, true, 0, 3, -6);
        var shake = Add<ShakeCamera>(robotCam);
        Obj("CamRig", robotCam);
        // Crosshair sits in CamHolder, which sits in CamArm, all under the robot camera.
        Obj("Crosshair", Obj("CamHolder", Obj("CamArm", robotCam)));

        var bike = Add<GameManagerBike>(Obj("BikeManager", level));
        var forms = Add<PlayerPositionSwitching>(Obj("FormSwitcher", level));
        var player = Obj("Player", level);
        var models = Obj("Robots", player);
        // All five robots are created inactive under Player and Robots.
        var robots = Enumerable.Range(0, 5).Select(i => BuildRobot(i, models, ui, shake)).ToArray();

        ui.robotCanvas = Obj("RobotControls", hud);
        var fly = Btn("FlyButton", ui.robotCanvas, ui.flyButtonPressed);
        var pickUp = Btn("PickUpButton", ui.robotCanvas, ui.pickUpButtonPressed);
        var pause = Btn("PauseButton", ui.robotCanvas, ui.ShowPauseDialogue);
        // The fire button is meant to be held, not clicked. Its PressHandler calls the UI manager
        // with true or false, driven by the Commands down and up.
        var fire = Obj("FireButton", ui.robotCanvas);
        Add<Button>(fire);
        Add<PressHandler>(fire, p => p.pressed = ui.fireButtonPressed);
        // The Button component is stored rather than its object. Its overlay image starts hidden.
        ui.rocketLauncherButton = Btn("RocketButton", ui.robotCanvas, ui.rocketFireButtonPressed).GetComponent<Button>();
        Add<Image>(Obj("RocketOverlay", ui.rocketLauncherButton.gameObject, false));
        var equip = Btn("EquipWeaponButton", ui.robotCanvas, ui.equipWeaponButtonPressed);
        // One click switches to jet mode, hides the robot controls and shows the jet controls, in
        // that order.
        var jetButton = Btn("JetButton", ui.robotCanvas, ui.SwitchJetModePressed, ui.RobotControlsHide, ui.JetControlsActive);
        var bikeButton = Btn("BikeButton", ui.robotCanvas, bike.RobotToBikeFun, ui.RobotControlsHide);
        // All eight controls start hidden. The groups below choose which of them show together,
        // and PickUpButton belongs to both the common and the rescue groups.
        var controls = new[] { fly, pickUp, pause, fire, ui.rocketLauncherButton.gameObject, equip, jetButton, bikeButton };
        foreach (var c in controls) c.SetActive(false);
        ui.commonControls = new[] { fly, pickUp, pause };
        ui.shootingControls = new[] { fire, ui.rocketLauncherButton.gameObject, equip };
        ui.rescueControls = new[] { pickUp };

        ui.jetCanvas = Obj("JetControls", hud, false);
        Btn("RobotModeButton", ui.jetCanvas, ui.SwitchRobotModePressed, ui.JetControlsHide, ui.RobotControlsActive);
        Btn("BoostButton", ui.jetCanvas, ui.JetBoostPressed);
        Btn("FlyingCarButton", ui.jetCanvas, ui.FlyingCarPressed);
        var groundCar = Btn("GroundCarButton", ui.jetCanvas, ui.GroundCarActivePressed);
        // Ground car button starts hidden.
        groundCar.SetActive(false);
        ui.rccCanvas = Obj("BikeControls", hud, false);
        var robotButton = Btn("RobotButton", ui.rccCanvas, bike.BikeToRobotFun, ui.RobotControlsActive);
        // Robot button in the bike controls starts hidden.
        robotButton.SetActive(false);

        ui.objectiveDialogue = Obj("ObjectiveDialogue", hud, false);
        var objective = Add<ObjectiveDialogueHandler>(ui.objectiveDialogue);
        objective.objectiveTextField = Label("ObjectiveText", ui.objectiveDialogue);
        // The objective dialogue keeps all eight controls.
        objective.commoncontrols = controls;
        objective.citymap = ui.map;
        Btn("ObjectiveOK", ui.objectiveDialogue, objective.OkButtonClicked);

        // Level complete and game complete share this layout: Next, Restart and Home.
        LevelEndHandler EndPanel(string name)
        {
            var end = Add<LevelEndHandler>(Obj(name, hud, false));
            Btn("Next", end.gameObject, end.NextClicked);
            Btn("Restart", end.gameObject, end.RestartClicked);
            Btn("Home", end.gameObject, end.HomeClicked);
            return end;
        }
        ui.levelCompleteDialogue = EndPanel("LevelCompleteDialogue").gameObject;
        ui.gameCompleteDialogue = EndPanel("GameCompleteDialogue").gameObject;
        // The fail panel has no Next. It adds WatchVideo, two reason objects (time up at index 0,
        // health at index 1) and two hidden offers.
        var fail = Add<LevelEndHandler>(Obj("LevelFailDialogue", hud, false));
        ui.levelFailDialogue = fail.gameObject;
        Btn("Restart", fail.gameObject, fail.RestartClicked);
        Btn("Home", fail.gameObject, fail.HomeClicked);
        Btn("WatchVideo", fail.gameObject, fail.WatchVideoClicked);
        ui.reasonsOfLevelFail = new[] { Obj("TimeUpReason", fail.gameObject, false), Obj("HealthReason", fail.gameObject, false) };
        ui.doubleTimeButton = Obj("DoubleTimeOffer", fail.gameObject, false);
        ui.doubleHealthButton = Obj("DoubleHealthOffer", fail.gameObject, false);

        ui.pauseDialogue = Obj("PauseDialogue", hud, false);
        var pauseHandler = Add<PauseHandler>(ui.pauseDialogue);
        pauseHandler.jetmap = ui.jetmap;
        Btn("Resume", ui.pauseDialogue, pauseHandler.ResumeClicked);
        Btn("Restart", ui.pauseDialogue, pauseHandler.RestartClicked);
        Btn("Home", ui.pauseDialogue, pauseHandler.HomeClicked);

        ui.realLoading = Obj("RealLoading", hud, false);
        ui.dummyLoading = Obj("DummyLoading", hud, false);
        ui.tutorialEndDialogue = Obj("TutorialEndDialogue", hud, false);
        ui.watchVideoToUnlock = Obj("WatchVideoToUnlock", hud, false);
        ui.coinField = Obj("CoinField", hud, false);
        ui.coinText = Label("CoinText", ui.coinField);
        ui.coinField2 = Obj("CoinField2", hud, false);
        ui.coinText2 = Label("CoinText2", ui.coinField2);

        Add<EnemyPlaneCounter>(Obj("EnemyCounter", level), e => { e.gpUiManager = ui; e.gunDamage = 2; e.rocketDamage = 60; });

        var jet = Obj("Jet", level, false);
        // Tagged Jet so that goto moves the jet when no Player-tagged object is found.
        jet.tag = "Jet";
        Col(jet, 1, true);
        // The FlightSystem is added to the jet itself inside the setter.
        Add<JetToRobotConversionTriger>(jet, t => { t.FlightSystemhandler = Add<FlightSystem>(jet); t.groundcarbutton = groundCar; });
        // The playing robot moves as the player: the start point and `goto` move it, not the container.
        forms.robot = robots[GameConstants.currentRobot];
        forms.jet = jet;
        forms.robotcam = robotCam;
        forms.jetcam = Obj("JetCam", level, false);
        forms.robotToJet = Obj("RobotToJet", level, false);
        forms.jetToRobot = Obj("JetToRobot", level, false);

        // One bike, hidden, in the vehicle array.
        bike.vehicle = new[] { Obj("Bike", level, false) };
        Add<RVP.BikeControl>(bike.vehicle[0]);
        bike.BikeCamera = Obj("BikeCamera", level, false);
        bike.bikeCam = Add<RVP.BikeCamera>(bike.BikeCamera);
        // Carried by the robot, so the bike appears where the robot stands.
        bike.TransformerRobo = Obj("TransformerRobo", forms.robot, false);
        // Two three-second clips. BikeToRobot is the default because it is listed first.
        Anim(bike.TransformerRobo, ("BikeToRobot", 3), ("RobotToBike", 3));
        // The four buttons handed to the bike manager. Pause goes in its own field, and the rocket
        // and jet buttons aren't given to it.
        bike.GpButtons = new[] { fly, pickUp, fire, equip };
        bike.Robot = forms.robot;
        bike.RobotCam = robotCam;
        bike.BikeButton = bikeButton;
        bike.RobotButton = robotButton;
        bike.PauseButton = pause;
        bike.TimeBar = ui.timerFiller.gameObject;
        bike.BikeCanvas = ui.rccCanvas;
        bike.HintText = Obj("HintText", hud, false);
        bike.stunts = Obj("Stunts", hud, false);

        var levels = Obj("Levels", level);
        var levelHandler = Add<LevelHandler>(levels);
        // Models 0 to 17 are added to Levels in index order, and Levels has no other children, so
        // GetChild(17) returns the battle model.
        for (int i = 0; i <= RobotBattleLevel; i++) BuildLevelModel(i, levels);
        levelHandler.robotBattleLevelModel = levels.transform.GetChild(RobotBattleLevel).GetComponent<LevelModel>();
        return robots;
    }

    static GameObject BuildRobot(int index, GameObject parent, GpUiManager ui, ShakeCamera shake)
    {
        // A robot is an inactive Player-tagged object with a solid collider, an animated model,
        // controller components, a minigun on a pivot and a rocket launcher.
        var robot = Obj("Robot" + index, parent, false);
        robot.tag = "Player";
        Col(robot, 1);
        var model = Obj("Model", robot);
        Anim(model, ("idle", 1), ("walking", 1), ("running", 0.8f));
        Add<RobotController>(robot, r => { r.childRobot = model; r.TransformerRobot = model; });
        var hero = Add<HeroCtrl>(robot, h => { h.animator = Add<Animator>(robot); h.carryingController = new RuntimeAnimatorController { name = "Carrying" }; h.gpUiManager = ui; });
        var extension = Add<HeroControllerExtension>(robot);
        // Health grows with the index: robot 0 has 100, robot 2 has 150, robot 4 has 200.
        extension.totalHealth = extension.healthLeft = 100 + 25 * index;
        extension.metalSound = Add<AudioSource>(Obj("MetalSound", robot), s => s.clip = Clip("metal", 0.3f));
        extension.flyParticles = new[] { Obj("FlyParticles", robot, false) };

        // The pivot is 1 up and 1.5 ahead of the robot. The gun starts hidden, and its AimEnd
        // marks a point 40 units in front.
        var pivot = Obj("GunPivot", robot, true, 0, 1, 1.5f);
        var gunObject = Obj("MiniGun", pivot, false);
        extension.miniGun = gunObject;
        extension.miniGun2 = Obj("MiniGun2", robot, false, -1, 1, 0);
        Obj("AimEnd", gunObject, true, 0, 0, 40);
        var rotator = Obj("BarrelRotator", gunObject);
        // The muzzle flash renderer starts disabled.
        Add<MeshRenderer>(Obj("MuzzleFlash", rotator), r => r.enabled = false);
        var shells = Obj("ShellSpawn", gunObject, true, 0.3f, 0, 0);
        Add<MiniGun_FireScript_Handler>(gunObject, g =>
        {
            g.miniGun_FrontSideRotator = rotator;
            // Both shell spawn fields point at the one object.
            g.emptyShellSpawn_location = g.emptyShellSpawn_locationForGun2 = shells;
            g.bulletTracer = Obj("BulletTracer", gunObject);
            Add<ParticleSystem>(g.bulletTracer);
            g.barrelRotationSpeed = 720;
            g.startPosition = Obj("GunStart", gunObject).transform;
            g.scanner = Obj("Scanner", gunObject, false);
            g.targetLocked = Obj("TargetLocked", gunObject, false);
            g.greenCrossHair = Obj("GreenCrossHair", gunObject);
            g.redCrossHair = Obj("RedCrossHair", gunObject, false);
            g.cam = shake;
            g.gunOne = true;
            g.ParentTransform = pivot.transform;
        });

        var launcher = Obj("RocketLauncher", robot, false, 1, 1, 0);
        // The launcher starts hidden with its rocket spawn 1 up and 1 ahead.
        launcher.tag = "Launcher";
        Add<LauncherMechanics_Handler>(launcher, l => l.rocketSpawn_Point = Obj("RocketSpawn", launcher, true, 0, 1, 1));
        extension.rocketLauncher = launcher;
        return robot;
    }

    static GameObject Enemy(string name, GameObject parent, float z)
    {
        // An enemy is Enemy-tagged at height 1 with 100 hit points. It has a solid collider, a
        // trigger RocketArea child marked as an enemy, and Body and AimPoint children.
        var enemy = Obj(name, parent, true, 0, 1, z);
        enemy.tag = "Enemy";
        Col(enemy, 1);
        Add<CharacterDamage>(enemy, c => c.hitPoints = 100);
        Obj("Body", enemy);
        Obj("AimPoint", enemy);
        var area = Obj("RocketArea", enemy);
        Col(area, 1, true);
        Add<RocketDamage_AreaHandler>(area, a => a.isEnemy = true);
        return enemy;
    }

    /// <summary>Levels 0 to 16, then the robot battle; rescue, shooting and dual levels, each with its cutscene.</summary>
    static void BuildLevelModel(int index, GameObject levels)
    {
        var go = Obj("Level" + index, levels, false);
        var model = Add<LevelModel>(go);
        // Level 5 is dual, level 3 is shooting and level 2 is rescue, since rescue is whatever is
        // neither shooting nor dual. Level 17 counts as shooting.
        int[] shooting = { 1, 3, 7, 9, 11, 13, 15, RobotBattleLevel }, dual = { 5, 12 };
        model.isShootingLevel = shooting.Contains(index);
        model.isDualLevel = dual.Contains(index);
        model.isRescueLevel = !model.isShootingLevel && !model.isDualLevel;
        model.startPosition = Obj("StartPoint", go).transform;
        // The pick-up point is 10 units along x from the level's origin.
        model.pickingPosition = Obj("PickUpPoint", go, true, 10, 0, 0).transform;
        model.objectiveText = model.isRescueLevel ? "Pick up the person and take them to the hospital."
            : model.isDualLevel ? "Stop the criminals and rescue the officer." : "Destroy every enemy.";
        // Levels 1, 4, 6, 7 and 9 get a conversion trigger of radius 10 at z 60.
        if (new[] { 1, 4, 6, 7, 9 }.Contains(index))
        {
            var zone = Obj("ConversionZone", go, true, 0, 0, 60);
            zone.tag = "conversion";
            Col(zone, 10, true);
        }
        // Enemies go under the level unless a heist case below swaps in its hidden RealCriminals
        // group. The switch must therefore run before the enemies are created.
        var enemies = go;
        switch (index)
        {
            case 0:
                Add<CutScene1>(Obj("Intro", go), c => { c.delay = 3; c.cutscen1 = Obj("IntroShot1", go); c.cutscen2 = Obj("IntroShot2", go, false); c.fadeEffect = Obj("Fade", go, false); });
                break;
            case 2:
                Add<AccidentHandler>(Obj("Accident", go), a =>
                {
                    a.fastCar = Obj("FastCar", go);
                    a.slowCar = Obj("SlowCar", go, true, 0, 0, 40);
                    Add<SWS.splineMove>(a.slowCar, s => s.waypoints = new[] { Obj("Crossing", go, true, 0, 0, 50).transform });
                    a.hitParticle = Obj("HitParticle", go, false);
                    a.dyingPerson = Obj("DyingPerson", go, false);
                    a.damagedCar = Obj("DamagedCar", go, false);
                    a.cutSceneCam = Obj("AccidentCam", go);
                    a.dummySpot = Obj("DummySpot", go, false);
                    a.timeDelay = 1;
                    a.timeOfHit = 2;
                });
                break;
            case 3: case 5: case 12:
                Add<HiestHandler>(Obj("Heist", go), h =>
                {
                    h.cutSceneCam = Obj("HeistCam", go);
                    h.dummyCriminals = Obj("DummyCriminals", go);
                    h.realCriminals = enemies = Obj("RealCriminals", go, false);
                    // Level 3 is the heist without the dual part. Levels 5 and 12 are dual.
                    h.isDualLevel = index != 3;
                    h.dummyOfficers = Obj("DummyOfficers", go);
                    h.realOfficers = Obj("RealOfficers", go, false);
                    h.pickingPosition = Obj("HeistPickUp", go, false);
                    h.OfficerToDie = Anim(Obj("Officer", go), ("GotShot", 2));
                });
                break;
            case 4:
                Add<AmbulanceHandler>(Obj("AmbulanceScene", go), a =>
                {
                    a.patient = Obj("Patient", go, false);
                    a.ambulanceDriver = Obj("AmbulanceDriver", go, false);
                    a.cutSceneCam = Obj("AmbulanceCam", go);
                    a.pickingSpot = Obj("AmbulancePickUp", go, false);
                    a.ambulance = Add<SWS.splineMove>(Obj("Ambulance", go, true, 0, 0, 30), s => s.waypoints = new[] { Obj("Hospital", go, true, 0, 0, 90).transform });
                    a.dummyAmbulance = Obj("DummyAmbulance", go, false);
                    // The ambulance starts along its path while the scene is still being built.
                    a.ambulance.StartMove();
                });
                break;
            case 6:
                var walker = Obj("WalkingPerson", go, true, 5, 0, 20);
                // The walker moves from x 5 to a crosswalk point at x -5, both at z 20.
                Add<SWS.splineMove>(walker, s => s.waypoints = new[] { Obj("Crosswalk", go, true, -5, 0, 20).transform });
                Add<Animator>(walker);
                Add<PersonHitHandler>(Obj("PersonHit", go), p =>
                {
                    p.walkingPerson = walker;
                    p.pickingSpot = Obj("PersonHitPickUp", go, false);
                    p.cutSceneCam = Obj("PersonHitCam", go);
                    p.wheelAnims = new[] { Anim(Obj("Wheel", go), ("Spin", 1)) };
                    p.hitDelay = 2;
                    p.walkingDelay = 1;
                    p.realInjuredPerson = Obj("InjuredPerson", go, false);
                    p.trafficCar = Obj("TrafficCar", go);
                });
                break;
            case 7:
                Add<CutScene5Script>(Obj("CarCutScene", go), c => { c.car_dummy = Obj("CarDummy", go); c.car_animated = Obj("CarAnimated", go, false); c.car_flying = Obj("CarFlying", go, false); });
                break;
            case 8:
                Add<RoofTopFireHandler>(Obj("RoofTopFire", go), r =>
                {
                    r.pickingPoint = Obj("RoofTopPickUp", go, false);
                    r.cutSceneCam = Obj("RoofTopCam", go);
                    r.dummyAmbulance = Obj("DummyAmbulance", go);
                    r.dummyFireCar = Obj("DummyFireCar", go);
                    r.realAmbulance = Obj("RealAmbulance", go, false);
                    r.realFireCar = Obj("RealFireCar", go, false);
                    r.characters = Obj("Characters", go, false);
                    r.delay = 4;
                });
                break;
            case 9:
                Add<CutSceneHandler>(Obj("JetCutScene", go), c => { c.jet = Obj("CutSceneJet", go); c.robotransform = Obj("CutSceneRobotTransform", go, false); });
                break;
            case 10:
                Add<CutScene2>(Obj("CutScene2", go), c => c.delay = 3);
                break;
            case 11:
                Add<CutScene3>(Obj("CutScene3", go), c => c.delay = 3);
                break;
        }
        // Rescue and dual levels get a drop point at x 20 and a final spot at x -20.
        if (model.isRescueLevel || model.isDualLevel)
        {
            Add<DropPerson>(Marked("DropPoint", go, 20, 0), d => d.mapPoint = Obj("DropMapPoint", go));
            Add<FinalSpotHandler>(Marked("FinalSpot", go, -20, 0));
        }
        if (index == RobotBattleLevel)
        {
            var cutScene = Obj("BattleCutScene", go);
            Add<RobotBattleCutSceneHandler>(cutScene);
            Add<RobotBattleHandler>(Obj("RobotBattle", go), r =>
            {
                // The enemy robot is built under the hidden prefab root, not in the level.
                r.enemyPrefab = Enemy("EnemyRobot", prefabs, 0);
                // Six spawn points at z 10, 14, 18, 22, 26 and 30.
                r.spawnPositions = Enumerable.Range(0, 6).Select(i => Obj("SpawnPoint" + i, go, true, 0, 1, 10 + 4 * i)).ToArray();
                r.minimumEnemiesToSpawn = 2;
                r.maximumEnemiesToSpawn = 4;
                // Both index arrays hold four entries, the same as the maximum spawn count.
                r.lastSpawnPosition = new int[4];
                r.newPositions = new int[4];
                r.cutScene = cutScene;
                r.group2ActiveTime = 3;
                r.cutSceneLength = 5;
                r.group2Objects = new[] { Obj("BattleGroup2", go, false) };
                r.liveEnvironment = Obj("LiveEnvironment", go);
                r.traffic = Obj("Traffic", go);
            });
            RocketTarget(go);
        }
        else if (model.isShootingLevel || model.isDualLevel)
        {
            // Three enemies at z 15, 20 and 25, with the rocket target at z 45 behind them.
            model.criminalCount = 3;
            for (int k = 0; k < model.criminalCount; k++) Enemy("Enemy" + k, enemies, 15 + 5 * k);
            RocketTarget(go);
        }
    }

    /// <summary>What a rocket that meets no enemy homes on and explodes against: beyond the enemies and the minigun's reach.</summary>
    static void RocketTarget(GameObject level)
    {
        var target = Obj("RocketTarget", level, true, 0, 1, 45);
        target.tag = "Target";
        Col(target, 1);
    }

    static void BuildPrefabs()
    {
        // Makes the templates, then hands them to every gun and launcher the host already holds.
        var explosion = Obj("Explosion", prefabs);
        Add<ParticleSystemMultiplier>(explosion, p => p.multiplier = 1);
        Add<ExplosionPhysicsForce>(explosion, e => e.explosionForce = 4);
        Add<ParticleSystem>(Obj("Fire", explosion));
        Add<ParticleSystem>(Obj("Smoke", explosion));

        var rocket = Obj("Rocket", prefabs);
        rocket.tag = "Rocket";
        Col(rocket, 0.3f);
        Add<Rigidbody>(rocket);
        Add<AudioSource>(rocket, s => s.clip = Clip("explosion"));
        Add<MeshRenderer>(rocket);
        Obj("Trail", rocket);
        Add<HomingMissile_Launcher>(rocket, h => { h.velocity = 0.5f; h.explosion = explosion; });

        var shell = Obj("Shell", prefabs);
        Add<Rigidbody>(shell);
        Add<ShellRemover_Handler>(shell);
        var impact = Obj("Impact", prefabs);
        Add<ParticleSystem>(impact);

        // Scans the host's whole object list, so all five robots' guns receive the templates,
        // including the inactive ones.
        foreach (var gun in EngineHost.Objects.Select(o => o.GetComponent<MiniGun_FireScript_Handler>()).Where(g => g != null))
        {
            gun.emptyshells = shell;
            gun.fireParticle = impact;
        }
        foreach (var launcher in EngineHost.Objects.Select(o => o.GetComponent<LauncherMechanics_Handler>()).Where(l => l != null))
            launcher.rocket = rocket;
    }
}
