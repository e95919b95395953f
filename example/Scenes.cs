// The scenes, as their scene files hold them: objects, components, field values and UI wiring.
// Gameplay and DalyChalange are built in GameplayScene.cs and DalyChalangeScene.cs.
using UnityEngine;
using UnityEngine.Events;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// The app id and both zones go to AdsMediator in AssetsLoader and to AdColonyInitializer in
    /// the AdColony scene.
    /// </summary>
    public const string AdColonyAppId = "YOUR_ADCOLONY_APP_ID";
    public const string InterstitialZone = "YOUR_INTERSTITIAL_ZONE";
    public const string RewardedZone = "YOUR_REWARDED_ZONE";

    /// <summary>
    /// Pairs each scene name with the method that builds it.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("GameCenter", BuildGameCenter);
        Host.RegisterScene("AssetsLoader", BuildAssetsLoader);
        Host.RegisterScene("FullScreen", BuildFullScreen);
        Host.RegisterScene("Gameplay", BuildGameplay);
        Host.RegisterScene("DalyChalange", BuildDalyChalange);
        Host.RegisterScene("AdColony", BuildAdColony);
    }

    /// <summary>
    /// The achievements asset: one entry per enemy type (index = Enemy.enemyId), each with its
    /// steps. A new copy each call, as each scene load reads the asset afresh.
    /// </summary>
    public static SocialEnemyProps[] AchivmentsTable()
    {
        // Step scores are running hit totals, because SocialGaming divides all hits on the enemy
        // by the step's score. For example, Car's car_2 completes at 10 hits in all, and car_3
        // completes at 30 and pays 80 coins when collected.
        return new[]
        {
            TableEnemy("Pedestrian", TableStep("pedestrian_1", "", 5, 10), TableStep("pedestrian_2", "Street Sweeper", 20, 25), TableStep("pedestrian_3", "", 50, 50)),
            TableEnemy("Cyclist", TableStep("cyclist_1", "", 5, 15), TableStep("cyclist_2", "Wheel Breaker", 15, 30)),
            TableEnemy("Car", TableStep("car_1", "", 3, 20), TableStep("car_2", "", 10, 40), TableStep("car_3", "Car Wash", 30, 80)),
        };
    }

    /// <summary>
    /// Every enemy uses "Hit" for both prefixes, and its icon is the sprite named after the enemy
    /// plus "Icon", as in "CarIcon".
    /// </summary>
    static SocialEnemyProps TableEnemy(string name, params SocialAchivment[] steps)
    {
        return new SocialEnemyProps { name = name, prefix = "Hit", donePrefix = "Hit", sprite = Sprite(name + "Icon"), achivments = steps };
    }

    static SocialAchivment TableStep(string id, string name, int score, int reward)
    {
        // Each id gets a platform prefix, so "car_1" becomes "ios.car_1" and "android.car_1".
        // SocialGaming reports the one that matches the running platform.
        return new SocialAchivment { IOS_id = "ios." + id, Android_id = "android." + id, name = name, score = score, reward = reward };
    }

    static void BuildGameCenter()
    {
        Add<GameCenterLoader>("GameCenterLoader");
        // SocialGaming keeps its hit counts and step state in this table, indexed by enemy id.
        Add<SocialGaming>("SocialGaming").enemyProgress = AchivmentsTable();
        Add<SocialFacebook>("SocialFacebook");
        Add<DalyChalangePlanner>("DalyChalangePlanner");

        var music = Make("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<SoundScript>().music = Clip("Theme", 90);
        music.AddComponent<DontDestroy>();

        // The menu bird: kinematic, so it bobs on its curve until the first tap.
        var bird = Make("Bird");
        bird.AddComponent<Rigidbody2D>().isKinematic = true;
        bird.AddComponent<Animator>();
        bird.AddComponent<SpriteRenderer>().sprite = Sprite("Bird");
        bird.AddComponent<PlayerAnimator>().curve = Curve(0, 0, 0.5f, 1, 1, 0, 1.5f, -1, 2, 0, 2.5f, 1, 3, 0, 3.5f, -1, 4, 0);
    }

    static void BuildAssetsLoader()
    {
        var loader = Add<GameLoader>("GameLoader");
        loader.fadePostEffect = Add<FadePostProsessing>("FadePostProsessing");
        loader.slider = Slider("Slider", loader.transform, 0, 100, 0);
        loader.debugText = Label("DebugText", loader.transform);
        loader.GoogleAnalytics = Make("GoogleAnalytics", null, false);
        loader.GoogleAnalytics.AddComponent<GoogleAnalyticsV4>();
        // AdsMediator passes these ids to AdColony.Configure in its Awake and then stays across
        // scenes as AdsMediator.Instance.
        var ads = Add<AdsMediator>("AdsMediator", null, false);
        ads.adColonyAppID = AdColonyAppId;
        ads.interstitialZone = InterstitialZone;
        ads.rewardedZone = RewardedZone;
        loader.AdsNetwork = ads.gameObject;
        // ParseConfiguration outlives the scene, and any later copy destroys itself while one
        // already exists.
        loader.ParseObject = Add<ParseConfiguration>("ParseConfiguration", null, false).gameObject;
        loader.FlurryObject = Add<Analytics.Flurry>("Flurry", null, false).gameObject;
    }

    static void BuildFullScreen()
    {
        // Kept from AssetsLoader; this copy, which removes itself then, lets the scene run on its own.
        Add<ParseConfiguration>("ParseConfiguration");
        var video = Make("Video");
        var player = video.AddComponent<MediaPlayerCtrl>();
        var cuckoo = video.AddComponent<CuckooVideo>();
        // CuckooVideo gets the MediaPlayerCtrl on the same object and a fade effect of its own.
        cuckoo.mediaControll = player;
        cuckoo.fadePostEffect = Add<FadePostProsessing>("FadePostProsessing");
        // The Skip button sits under the video object and calls CuckooVideo.SkipAction.
        Button("Skip", video.transform, cuckoo.SkipAction);
    }

    static void BuildAdColony()
    {
        // One label is the debug field of both AdColonyInitializer and CanvasManager, so both
        // write into the same text.
        var log = Label("DebugText", null);
        var ads = Add<AdColonyInitializer>("AdColonyInitializer");
        ads.debugField = log;
        ads.adColonyAppID = AdColonyAppId;
        // The zones are listed with the interstitial zone first and the rewarded zone second.
        ads.zoneIds = new[] { InterstitialZone, RewardedZone };
        // OnEvent starts out with no listeners.
        ads.OnEvent = new UnityEvent();
        Button("Configure", ads.transform, ads.Configure);
        Button("ShowVideo", ads.transform, ads.ShowVideo);
        Button("ShowRewarded", ads.transform, ads.ShowRewarded);
        var canvas = Add<CanvasManager>("CanvasManager");
        canvas.debugField = log;
        // Pause calls CanvasManager's pauseGame, and Resume calls its resumeGame.
        Button("Pause", canvas.transform, canvas.pauseGame);
        Button("Resume", canvas.transform, canvas.resumeGame);
    }
}
