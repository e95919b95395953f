// The "Gameplay" scene as its scene file holds it: objects, components, field values, assets and UI wiring.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static Kit;
using static PlayParts;

public static partial class Scenes
{
    /// <summary>
    /// Builds the Gameplay scene on top of SceneBase: the pooled drops, three level blocks, the
    /// scenery, then the UI. Everything is wired by direct field assignment or by button, slider
    /// and toggle listeners. Panels made with active false stay hidden until a listener or a
    /// component turns them on.
    /// </summary>
    public static void BuildGameplay()
    {
        var fade = SceneBase();
        var controller = Add<ControllerScript>("ControllerScript");
        controller.fadePostEffect = fade;
        var select = Add<BirdSelect>("BirdSelect");
        // The carousel sits on the BirdSelect object; the Play button calls both of them.
        var carousel = select.gameObject.AddComponent<AnimateBirdSelect>();

        // Drops: the falling one and the landed one, pooled by ShitManager.
        var shits = Add<ShitManager>("ShitManager");
        // The drop template is made inactive before MakePrefab receives it.
        var shit = Make("Shit", null, false);
        shit.AddComponent<SpriteRenderer>().sprite = Sprite("Shit");
        // Left at its default body type, unlike the kinematic birds, enemies and coins, so gravity
        // pulls the falling drop.
        shit.AddComponent<Rigidbody2D>();
        Box(shit, 0.3f, 0.3f);
        // Keys (0,0), (0.5,1), (1,1): the curve rises to 1 by half time, then holds.
        shit.AddComponent<ShitScript>().animCurve = Curve(0, 0, 0.5f, 1, 1, 1);
        shits.shitPrefab = Host.MakePrefab(shit);
        var landed = Make("ShitGrounded", null, false);
        landed.AddComponent<SpriteRenderer>().sprite = Sprite("ShitGrounded");
        landed.AddComponent<Animator>();
        landed.AddComponent<ShitGrounded>();
        shits.graundedShitPrefab = Host.MakePrefab(landed);

        // The level: blocks of obstacles, enemies, energy and a coin, streamed by LevelManager.
        var table = AchivmentsTable();
        // Blocks are parented without keeping world position, so a block at local (0,0) sits at
        // world x = 8.
        var level = Add<LevelManager>("LevelManager");
        level.transform.position = new Vector3(8, 0);
        // One x2 label is created at the root and passed to every coin through CoinIn, so all
        // coins share the same object.
        var doubleText = Label("DoubleCoins", null, "x2");
        Add<CoinDouble>("DoubleCoinsAnim", doubleText.transform);
        Host.MakePrefab(doubleText.gameObject);
        var leaf = Make("Leaf");
        leaf.AddComponent<SpriteRenderer>().sprite = Sprite("Leaf");
        // The leaf's DestroyOnInvisible points at the leaf itself.
        leaf.AddComponent<DestroyOnInvisible>().obj = leaf;
        Host.MakePrefab(leaf);
        // One pair of voice clips is shared by every enemy in every block.
        var voices = new[] { Clip("Ouch", 0.5f), Clip("Yuck", 0.5f) };
        // Three blocks, Block1 to Block3; showSpecial is true only for b == 3, so only Block3 gets
        // a special enemy.
        for (int b = 1; b <= 3; b++)
        {
            string n = "Block" + b;
            var block = Add<LevelBlockManager>(n, level.transform);
            block.horizontalMargin = 1;
            block.centerOffsetY = 0.5f;
            block.showEnergy = true;
            block.showSpecial = b == 3;
            for (int o = 1; o <= 3; o++)
            {
                // Each block gets three inactive obstacle managers.
                var obstacles = Add<ObstacleManager>(n + ".Obstacle" + o, block.transform, false);
                // One look is made for each slot ObstacleManager already holds in obstacleTypes;
                // each is an inactive 1.5 by 3 trigger tagged Obstacle.
                for (int t = 0; t < obstacles.obstacleTypes.Length; t++)
                {
                    var look = Body(obstacles.name + ".Type" + (t + 1), obstacles.transform, "Obstacle", 1.5f, 3, false);
                    // Only the Type2 look gets a 1.5 by 0.5 top tagged ObstacleShitable, placed
                    // 1.5 up: half of the 3-unit height, so it sits on the body's upper edge.
                    if (t == (int)ObstacleManager.ObstacleTypes.Type2)
                        Body(look.name + "Top", look.transform, "ObstacleShitable", 1.5f, 0.5f).transform.localPosition = new Vector3(0, 1.5f);
                    obstacles.obstacleTypes[t].list.Add(look);
                }
                block.obstacles.Add(obstacles);
            }
            for (int e = 1; e <= 3; e++)
            {
                var enemies = Add<EnemyManager>(n + ".Enemy" + e, block.transform, false);
                // One enemy per row of the achievements table, with enemyId equal to the row index
                // k.
                for (int k = 0; k < table.Length; k++)
                {
                    var enemy = MakeEnemy(enemies.name + "." + table[k].name, enemies.transform, k, table[k].name, voices);
                    if (k == 0)
                    {
                        // The pedestrian's hit animation shakes leaves from the tree above it.
                        var leaves = Add<LeaveGenerator>(enemy.name + ".Leaves", enemy.transform);
                        // leaves.leave is the leaf object made above, the one also passed to
                        // MakePrefab.
                        leaves.leave = leaf;
                        leaves.offset = new Vector2(0, 1);
                        enemy.gameObject.AddComponent<EnemyStateMachine>().leaves = leaves;
                    }
                    // The manager lists the enemy GameObjects, not the Enemy components.
                    enemies.enemys.Add(enemy.gameObject);
                }
                block.enemys.Add(enemies);
            }
            // An inactive 1 by 1 trigger tagged Energy.
            block.energy = Body(n + ".Energy", block.transform, "Energy", 1, 1, false);
            // block.coin is the coin's holder, not the Coin object; see CoinIn.
            block.coin = CoinIn(n + ".CoinHolder", n + ".Coin", block.transform, doubleText.gameObject);
            if (block.showSpecial)
                block.special = MakeEnemy(n + ".Special", block.transform, table.Length - 1, table[table.Length - 1].name, voices, false).gameObject;
            level.blocks.Add(block);
        }

        // The scenery: mountains and the rainbow, clouds, the best-score marker, the zeppelin, ground and sky.
        var environment = Add<EnvironmentManager>("EnvironmentManager");
        environment.horizontalMargin = 1;
        var mountainLooks = new[] { Sprite("MountainSmall"), Sprite("MountainMedium"), Sprite("MountainBig") };
        // Four mountains share the three sprites and all start inactive.
        environment.mountains = new Mountain[4];
        for (int i = 0; i < environment.mountains.Length; i++)
            (environment.mountains[i] = Add<Mountain>("Mountain" + (i + 1), environment.transform, false)).sprites = mountainLooks;
        var rainbow = environment.rainbow = Add<Rainbow>("Rainbow", environment.transform, false);
        rainbow.spriteRenderer = rainbow.gameObject.AddComponent<SpriteRenderer>();
        rainbow.animator = rainbow.gameObject.AddComponent<Animator>();
        rainbow.ratio = 1;
        var cloudLooks = new[] { Sprite("Cloud1"), Sprite("Cloud2"), Sprite("Cloud3") };
        for (int i = 0; i < 3; i++)
        {
            var cloud = Add<Cloud>("Cloud" + (i + 1));
            cloud.clouds = cloudLooks;
            // i = 0, 1, 2 place the clouds at (-6, 6), (2, 5.5) and (10, 5).
            cloud.transform.position = new Vector3(-6 + 8 * i, 6 - i * 0.5f);
        }
        var best = Add<BestScore>("BestScore");
        best.transform.position = new Vector3(12, 0);
        best.sprite = Label("BestScoreFlag", best.transform, "BEST").gameObject;
        var zepelin = Add<Zepelin>("Zepelin");
        zepelin.gameObject.AddComponent<MovingObject>();
        zepelin.transform.position = new Vector3(14, 6);
        // One icon per table row: a label carrying that row's name.
        zepelin.icons = new GameObject[table.Length];
        for (int i = 0; i < table.Length; i++)
            zepelin.icons[i] = Label("Zepelin" + table[i].name, zepelin.transform, table[i].name).gameObject;
        // Ground at y = -5 and Sky at y = 5.5, both 40 by 1 trigger boxes, active from the start.
        Body("Ground", null, "Ground", 40, 1).transform.position = new Vector3(0, -5);
        Body("Sky", null, "Sky", 40, 1).transform.position = new Vector3(0, 5.5f);
        var spawner = Add<CoinSpawner>("CoinSpawner");
        spawner.transform.position = new Vector3(0, 2);
        spawner.radius = 2;
        spawner.ratio = 1.5f;
        // Keys (0,0), (0.7,1.1), (1,1): the curve overshoots to 1.1, then settles at 1.
        spawner.coinStartAnim = Curve(0, 0, 0.7f, 1.1f, 1, 1);
        spawner.coins = new GameObject[5];
        // Five spawn coins, each inside its own inactive holder, all sharing the one x2 label.
        for (int i = 0; i < spawner.coins.Length; i++)
            spawner.coins[i] = CoinIn("SpawnCoin" + (i + 1), "SpawnCoin" + (i + 1) + ".Coin", spawner.transform, doubleText.gameObject);

        var scores = Add<ScoreManager>("ScoreManager");
        // Four CoinBonus children under the ScoreManager.
        scores.coins = new CoinBonus[4];
        for (int i = 0; i < scores.coins.Length; i++)
            scores.coins[i] = Add<CoinBonus>("CoinBonus" + (i + 1), scores.transform);

        // The UI.
        var canvas = Add<CanvasManager>("Canvas");
        var ui = canvas.transform;
        canvas.debugField = Label("Log", ui);

        var start = Add<StartMenu>("StartMenu", ui);
        // While the start menu is active in the hierarchy, Pointer.Send delivers OnPointerDown and
        // OnPointerUp to the BirdSelect object; once the menu is hidden, touches stop reaching it.
        Pointer.Targets.Add((start.gameObject, select.gameObject));
        var menu = start.transform;
        controller.startMenu = start.gameObject;
        // The chained assignment gives BirdSelect and StartMenu the same coin field object.
        select.coinField = start.coinField = Add<TextWithScoreAnimation>("StartBugs", menu);
        // The for-sale description gets a price label; the owned one, made with priced false, does
        // not.
        select.description = Description("BirdForSale", menu, true);
        Button("Buy", select.description.transform, select.BuyBird);
        select.description2 = Description("BirdOwned", menu, false);
        Button("Play", select.description2.transform, () => { controller.Play(); carousel.BirdSelectAnimation(); });
        Button("BirdLeft", menu, () => { select.SelectRightBird(); carousel.AnimateChange(true); });
        Button("BirdRight", menu, () => { select.SelectLeftBird(); carousel.AnimateChange(false); });
        var login = Add<FacebookLoginButton>("FacebookLogin", menu);
        login.textField = Label("FacebookLoginLabel", login.transform);

        select.buyBirdMenu = Popup("BuyConfirm", ui);
        // Yes buys the bird, then hides the popup; No only hides it.
        Button("BuyYes", select.buyBirdMenu.transform, () => { select.GetABird(); select.buyBirdMenu.SetActive(false); });
        Button("BuyNo", select.buyBirdMenu.transform, () => select.buyBirdMenu.SetActive(false));
        select.notEnoughCoinsMenu = Popup("NotEnough", ui);
        Button("NotEnoughOk", select.notEnoughCoinsMenu.transform, () => select.notEnoughCoinsMenu.SetActive(false));

        var settings = Make("SettingsPanel", ui, false);
        Button("Settings", menu, () => settings.SetActive(true));
        // Each lambda reads GameManager.Instance at the moment the slider moves, not when the
        // scene is built; both sliders span -80 to 0 and start at 0.
        Slider("MusicVolume", settings.transform, -80, 0, 0, v => GameManager.Instance.musicVolume = v);
        Slider("SfxVolume", settings.transform, -80, 0, 0, v => GameManager.Instance.sfxVolume = v);
        var feedback = settings.AddComponent<Feedback>();
        feedback.appID = "000000000";
        feedback.androidAppID = "com.studioexample.game";
        feedback.email = "support@studio.example";
        feedback.subject = "Game Feedback";
        // The three settings buttons call Feedback methods on the settings panel itself.
        Button("Mail", settings.transform, feedback.SendEmail);
        Button("Rate", settings.transform, feedback.rateApp);
        Button("Privacy", settings.transform, feedback.goToPrivatePolicy);
        Button("SettingsClose", settings.transform, () => settings.SetActive(false));

        // The list starts hidden; the badge opens it, and its close button hides it and refreshes
        // the badge.
        var list = Add<AchivmentsManager>("Achivments", ui, false);
        var badge = Add<AchivmentsButton>("AchivmentsButton", menu);
        // The Button goes on the badge object after AchivmentsButton, and only opens the list.
        badge.gameObject.AddComponent<Button>().onClick.AddListener(() => list.gameObject.SetActive(true));
        badge.badge = Make("AchivmentsBadge", badge.transform);
        badge.badgeField = Label("AchivmentsBadgeCount", badge.badge.transform);
        // One row per table entry, in table order.
        list.achivments = new Achivment[table.Length];
        for (int i = 0; i < table.Length; i++)
        {
            var row = list.achivments[i] = Add<Achivment>("Achivment" + i, list.transform);
            row.icon = Add<Image>(row.name + "Icon", row.transform);
            row.title = Label(row.name + "Title", row.transform);
            row.description = Label(row.name + "Text", row.transform);
            row.price = Label(row.name + "Reward", row.transform);
            // Progress runs from 0 to 1 and starts at 0.
            row.progress = Slider(row.name + "Progress", row.transform, 0, 1, 0);
            // Collect buttons are named Collect0, Collect1 and so on, which keeps the names apart
            // for the host's click command.
            row.collect = Button("Collect" + i, row.transform, row.CollectPrice);
        }
        Button("AchivmentsClose", list.transform, () => { list.gameObject.SetActive(false); badge.RefreashAchivments(); });
        var goods = Add<PopupEarndGoods>("EarndGoods", ui);
        // Both earned items start hidden.
        var earned = new[] { Label("EarndBugs", goods.transform, "Bugs").gameObject, Label("EarndBird", goods.transform, "Bird").gameObject };
        foreach (var item in earned)
            item.SetActive(false);
        // earndGoods is a private field of PopupEarndGoods, so it is set through Field by
        // reflection.
        Field(goods, "earndGoods", earned);

        var inGame = controller.InGameMenu = Make("InGameMenu", ui, false);
        controller.inGameScoreField = Label("Score", inGame.transform, "0");
        var energy = Add<EnergyScript>("EnergyBar", inGame.transform);
        // The EnergyScript object must already hold a Slider after Add, or energy.slider is null
        // and the next line throws.
        energy.slider = energy.GetComponent<Slider>();
        // Energy spans 0 to 100 and starts full.
        energy.slider.maxValue = 100;
        energy.slider.value = 100;
        energy.GetComponent<AudioSource>().clip = Clip("Chery", 0.5f);
        energy.chery = Make("EnergyChery", energy.transform);
        // The infinite-energy mark starts hidden; the cherry mark starts shown.
        energy.infinite = Make("EnergyInfinite", energy.transform, false);
        var pause = Make("PausePanel", ui, false);
        // Pause calls GameManager, then the canvas, then shows the panel; Resume makes the same
        // calls in the same order and hides it.
        Button("Pause", inGame.transform, () => { GameManager.Instance.pauseGame(); canvas.pauseGame(); pause.SetActive(true); });
        Button("Resume", pause.transform, () => { GameManager.Instance.resumeGame(); canvas.resumeGame(); pause.SetActive(false); });

        var counter = Add<Counter>("Counter", ui, false);
        controller.counter = counter.gameObject;
        Label("CounterText", counter.transform, "3");
        // The tap control starts hidden inside the hidden Counter; when tapped, it starts play and
        // hides itself.
        counter.tapControl = Button("TapControl", ui, () => { controller.Play(); counter.tapControl.SetActive(false); }, false).gameObject;

        var end = Add<EndMenu>("EndMenu", ui, false);
        controller.endMenu = end.gameObject;
        // The chained assignments give the controller and the end menu the same score and coin
        // field objects.
        controller.currentScoreField = end.scoreField = Add<TextWithScoreAnimation>("EndScore", end.transform);
        controller.endCoinsField = end.coinField = Add<TextWithScoreAnimation>("EndBugs", end.transform);
        end.animateScoreField = end.animateCoinField = true;
        end.dalyChalangeButton = Button("DalyChalangeButton", end.transform, controller.DalyChalange).gameObject;
        // The earn-free-bugs button starts hidden.
        end.earnFreeBugsButton = Button("EarnFreeBugs", end.transform, end.WatchVideo, false).gameObject;
        // Restart calls ResetLevel(false) and Home calls ResetLevel(true).
        Button("Restart", end.transform, () => controller.ResetLevel(false));
        Button("Home", end.transform, () => controller.ResetLevel(true));

        var video = Add<VideoToContinue>("VideoToContinue", ui, false);
        controller.rewarderAdsMenu = video.gameObject;
        // endScene is the end menu, the same panel NoThanks shows.
        video.endScene = end.gameObject;
        video.progressImage = Add<Image>("ContinueProgress", video.transform);
        video.duration = 5;
        // Both buttons cancel the countdown with true first; only then does one watch the video
        // and the other swap this panel for the end menu.
        Button("WatchVideo", video.transform, () => { video.CancelCountdoun(true); video.WatchVideo(); });
        Button("NoThanks", video.transform, () => { video.CancelCountdoun(true); video.gameObject.SetActive(false); end.gameObject.SetActive(true); });

        var share = Add<HighScoreShare>("HighScoreShare", ui, false);
        controller.highScoreShare = share.gameObject;
        share.highScoreField = Label("ShareText", share.transform);
        Button("ShareFacebook", share.transform, () => SocialFacebook.Instance.brag());
        Button("ShareEveryplay", share.transform, () => Everyplay.ShowSharingModal());
        Button("ShareSkip", share.transform, () => { share.gameObject.SetActive(false); end.gameObject.SetActive(true); });
        // The overlay is given to the controller hidden.
        controller.overlay = Make("Overlay", ui, false);

        // The debug panel: DebugScript first, then HUDFPS on the same speed slider.
        var panel = Make("DebugPanel", ui, false);
        Button("DebugButton", menu, () => panel.SetActive(true));
        Button("DebugClose", panel.transform, () => panel.SetActive(false));
        var debug = panel.AddComponent<DebugScript>();
        var fps = panel.AddComponent<HUDFPS>();
        fps.text = Label("FPS", panel.transform);
        // Kit.Slider sets the start value before adding the listener, so building the panel never
        // calls SetSpeed; a change calls SetSpeed, then HUDFPS.onSpeedChange, which reads the
        // slider assigned on the next line.
        Tuning(panel, "Speed", 1, 20, 7, out debug.speedField, out debug.speedSlider, v => { debug.SetSpeed(v); fps.onSpeedChange(); });
        // This has to follow Tuning: debug.speedSlider is filled only by Tuning's out parameter.
        fps.sld = debug.speedSlider;
        Tuning(panel, "ObstacleDistance", 0, 15, 5, out debug.obstacleDistanceField, out debug.obstacleDistanceSlider, debug.SetObstacleDistance);
        Tuning(panel, "Velocity", 0, 40, 20, out debug.velocityField, out debug.velocitySlider, debug.SetVelocityY);
        Tuning(panel, "Drag", 0, 20, 6, out debug.dragField, out debug.dragSlider, debug.SetLinearDrag);
        Tuning(panel, "SecondaryVelocity", 0, 40, 20, out debug.secondaryVelocityField, out debug.secondaryVelocitySlider, debug.SetSecondaryVelocityY);
        Tuning(panel, "SecondaryDrag", 0, 30, 12, out debug.secondaryDragField, out debug.secondaryDragSlider, debug.SetScondaryLinealDrag);
        // The ratio runs from 0 to 1 and starts at 0.1.
        Tuning(panel, "SecondaryRatio", 0, 1, 0.1f, out debug.secondaryVelocityRatioField, out debug.secondaryVelocityRatioSlider, debug.SetScondaryRatio);
        Tuning(panel, "SecondaryDelay", 0, 30, 0.1f, out debug.secondaryDelayField, out debug.secondaryDelaySlider, debug.SetSecondaryDelay);
        // Toggle sets isOn before adding the listener, so the start state is not pushed into
        // DebugScript.
        debug.showObstacles = Toggle("ShowObstacles", panel.transform, true, debug.SetShowObstacles);
        debug.infiniteEnergy = Toggle("InfiniteEnergy", panel.transform, false, debug.SetInfiniteEnergy);

        // The shop's birds inside the carousel: one free, the others bought with bugs.
        select.centerPosition = Vector3.zero;
        // Neighbours sit 3 units left and right of the centre, and the borders 7 units out.
        select.leftPosition = new Vector3(-3, 0);
        select.rightPosition = new Vector3(3, 0);
        select.leftBorder = new Vector3(-7, 0);
        select.rightBorder = new Vector3(7, 0);
        carousel.animationSpeed = 10;
        carousel.selectSpeed = 2;
        carousel.scale = 1;
        carousel.smallScale = 0.6f;
        // Four birds; only Pip costs 0, so Props marks only Pip as purchased. Each perk lambda
        // sets flags on its own asset.
        select.birds = new[]
        {
            MakeBird(select.transform, energy, Props("Pip", 0, "A plain little bird.", 0, p => { })),
            MakeBird(select.transform, energy, Props("Phoenix", 150, "Rises again once a round.", 0.3f, p => p.secondLife = true)),
            MakeBird(select.transform, energy, Props("Crow", 500, "Double score, double bugs.", 0.6f, p => p.doubleScore = p.doubleCoins = true)),
            MakeBird(select.transform, energy, Props("Owl", 1500, "Never tires; drops two, and drops while hovering.", 0.9f, p => p.infiniteEnergy = p.phooOnHover = p.multiplePhoo = true)),
        };
    }
}

/// <summary>Parts both play scenes hold.</summary>
static class PlayParts
{
    /// <summary>The camera with its fade (black at load), the services kept across scenes (each scene holds them so it
    /// runs on its own; later copies remove themselves), the GameManager and the push service.</summary>
    public static FadePostProsessing SceneBase()
    {
        // Placed at z = -10 to look toward the origin; orthographicSize is half the view height,
        // so 9 shows 18 units top to bottom.
        var cam = Make("MainCamera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>().orthographicSize = 9;
        var fade = cam.AddComponent<FadePostProsessing>();
        fade.fade = 1;
        Add<GoogleAnalyticsV4>("GoogleAnalytics");
        var ads = Add<AdsMediator>("AdsMediator");
        ads.adColonyAppID = Scenes.AdColonyAppId;
        ads.interstitialZone = Scenes.InterstitialZone;
        ads.rewardedZone = Scenes.RewardedZone;
        Add<ParseConfiguration>("ParseConfiguration");
        Add<SocialGaming>("SocialGaming").enemyProgress = Scenes.AchivmentsTable();
        Add<SocialFacebook>("SocialFacebook");
        var manager = Add<GameManager>("GameManager");
        manager.prefs = Asset<GamePrefs>();
        manager.SFXMixer = new AudioMixer { name = "SFX" };
        manager.MusicMixer = new AudioMixer { name = "Music" };
        Add<PushNotificationsIOS>("Pushwoosh");
        return fade;
    }

    /// <summary>A bird's tuning asset; a free bird comes purchased.</summary>
    public static PlayerPropertys Props(string title, int price, string description, float offset, Action<PlayerPropertys> perks)
    {
        // Asset creates the instance, then runs the lambda to fill it.
        var p = Asset<PlayerPropertys>(a =>
        {
            a.name = a.title = title;
            a.price = price;
            a.description = description;
            a.animationCurve = Bob(0.05f);
            a.secondaryVelocityCurv = Curve(0, 0, 1, 1);
            a.fakeAnimatinOffset = offset;
            a.defaultMAterial = new Material { name = "Default" };
            a.saturateMaterial = new Material { name = "Saturate" };
        });
        // The purchased flag is private and set by reflection; perks run after it, so a perk sees
        // the finished asset.
        if (price == 0)
            Field(p, "_purchazed", true);
        perks(p);
        return p;
    }

    /// <summary>An up-and-down curve of the given height, long enough for a session.</summary>
    public static AnimationCurve Bob(float height)
    {
        // 800 floats make 400 keys half a second apart, from 0 to 199.5 s. Values cycle 0, h, 0,
        // -h: i = 0, 1, 2, 3 give (0,0), (0.5,h), (1,0), (1.5,-h).
        var pairs = new float[800];
        for (int i = 0; i < 400; i++)
        {
            pairs[2 * i] = i * 0.5f;
            pairs[2 * i + 1] = i % 2 == 0 ? 0 : i % 4 == 1 ? height : -height;
        }
        return Curve(pairs);
    }

    /// <summary>A tagged object with a trigger box and blank art.</summary>
    public static GameObject Body(string name, Transform parent, string tag, float width, float height, bool active = true)
    {
        var go = Make(name, parent, active);
        go.tag = tag;
        // Each body's blank sprite carries the object's own name.
        go.AddComponent<SpriteRenderer>().sprite = Sprite(name);
        Box(go, width, height);
        return go;
    }

    public static GameObject Popup(string name, Transform parent)
    {
        // Popups start inactive.
        var go = Make(name, parent, false);
        go.AddComponent<Animator>();
        go.AddComponent<PopapAnimatorController>();
        return go;
    }

    public static BirdDescription Description(string name, Transform parent, bool priced)
    {
        var d = Add<BirdDescription>(name, parent);
        // Only a priced description gets a price label.
        if (priced)
            d.priceField = Label(name + "Price", d.transform);
        d.nameField = Label(name + "Name", d.transform);
        d.descriptionField = Label(name + "Text", d.transform);
        return d;
    }

    public static void Tuning(GameObject panel, string name, float min, float max, float value, out Text field, out Slider slider, UnityEngine.Events.UnityAction<float> change)
    {
        // Both the label and the slider come back through out parameters, so callers can store
        // them straight into fields.
        field = Label(name + "Field", panel.transform);
        slider = Slider(name + "Slider", panel.transform, min, max, value, change);
    }

    public static Player MakeBird(Transform parent, EnergyScript energy, PlayerPropertys props)
    {
        string n = props.title;
        // Birds start inactive under the carousel.
        var go = Make(n, parent, false);
        go.tag = "Player";
        go.layer = LayerMask.NameToLayer("Player");
        go.AddComponent<SpriteRenderer>().sprite = Sprite(n);
        var bird = go.AddComponent<Player>();
        // Player must bring an AudioSource and a Rigidbody2D with it, or GetComponent returns null
        // and these lines throw.
        go.GetComponent<AudioSource>().clip = Clip("Phoo", 0.3f);
        go.GetComponent<Rigidbody2D>().isKinematic = true;
        Box(go, 1, 1);
        var aye = Make(n + "Aye", go.transform);
        bird.ayeRenderer = aye.AddComponent<SpriteRenderer>();
        // The chained assignment gives BirdAye and the bird the same Animator.
        aye.AddComponent<BirdAye>().animator = bird.ayeAnimator = aye.AddComponent<Animator>();
        bird.shitSpawn = Make(n + "ShitSpawn", go.transform).transform;
        // Drops spawn half a unit below the bird.
        bird.shitSpawn.localPosition = new Vector3(0, -0.5f);
        bird.killParticles = Add<ParticleSystem>(n + "Kill", go.transform);
        bird.phooParticles = Add<ParticleSystem>(n + "PhooParticles", go.transform);
        // Every bird made here shares the one energy bar.
        bird.energyBar = energy;
        bird.fillUpValue = 30;
        bird.secondaryPhooSpeed = 0.5f;
        bird.playerPropertys = props;
        return bird;
    }

    public static Enemy MakeEnemy(string name, Transform parent, int id, string enemyName, AudioClip[] voices, bool fixedSize = true)
    {
        var go = Make(name, parent, false);
        go.AddComponent<SpriteRenderer>().sprite = Sprite(enemyName);
        go.AddComponent<Animator>();
        go.AddComponent<EnemyVoices>().voices = voices;
        var enemy = go.AddComponent<Enemy>();
        enemy.enemyId = id;
        enemy.enemyName = enemyName;
        // Random scale is on for id 0, or whenever fixedSize is false: the Block3 special passes
        // false, so it scales randomly whatever its id.
        enemy.randomScale = !fixedSize || id == 0;
        enemy.coll2D = Box(go, 1, 1.5f);
        (enemy.rig2D = go.AddComponent<Rigidbody2D>()).isKinematic = true;
        return enemy;
    }

    /// <summary>A coin inside its holder: a taken coin hides its holder.</summary>
    public static GameObject CoinIn(string holder, string name, Transform parent, GameObject doubleText)
    {
        // The holder starts inactive while the coin inside it is active; the caller gets the
        // holder.
        var box = Make(holder, parent, false);
        var coin = Add<Coin>(name, box.transform);
        // The Coin object must already hold a SpriteRenderer and an AudioSource after Add, or
        // these lines throw.
        coin.GetComponent<SpriteRenderer>().sprite = Sprite("Coin");
        coin.GetComponent<AudioSource>().clip = Clip("Coin", 0.5f);
        coin.coll2D = Box(coin.gameObject, 0.8f, 0.8f);
        (coin.rig2D = coin.gameObject.AddComponent<Rigidbody2D>()).isKinematic = true;
        coin.doubleText = doubleText;
        return box;
    }

    /// <summary>A private serialized field, as the scene file sets it.</summary>
    public static void Field(object target, string name, object value)
    {
        // GetField with these flags finds only instance fields declared on the target's own
        // runtime type, not private fields of a base class; if no field matches, GetField returns
        // null and SetValue throws.
        target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }
}
