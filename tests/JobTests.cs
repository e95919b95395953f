/*
 * Drives the game through scene names and ';'-separated command scripts, then checks the printed
 * output, PlayerPrefs values, which objects are active and GameManager's static flags. Object
 * names such as Block1.Enemy2.Car come from a layout the run produces, so tests first print the
 * scene with show, pull a name out with Name, and feed it into the next command. Within a test,
 * each R call continues the scene left by the earlier calls, so the order of commands matters.
 * Host.Quit followed by a new P checks what survives a restart through PlayerPrefs.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, run through the example's scenes by typed commands.</summary>
public class JobTests : Harness
{
    /// <summary>Commands split on ';', in a new scene (P) or the current one (R).</summary>
    static string P(string scene, string script)
    {
        // The script is split with no trimming, so spaces around ';' become part of a command. A
        // null scene makes Play skip Game.Start.
        return Play(scene, script.Split(';'));
    }

    static string R(string script)
    {
        // No scene is started, so these commands run against whatever the previous P or R left
        // loaded.
        return P(null, script);
    }

    /// <summary>The first object name in the output that matches.</summary>
    static string Name(string output, string pattern)
    {
        // A pattern with a lookbehind returns only the word after it. For example,
        // (?<=FacebookLoginLabel: )\w+ on "FacebookLoginLabel: Connect" gives "Connect". When
        // there are several matches, the leftmost one wins.
        var m = Regex.Match(output, pattern);
        // The failure message carries the whole output, so you can see which names were printed
        // instead.
        Assert.True(m.Success, pattern + " is not in:\n" + output);
        return m.Value;
    }

    static string Show()
    {
        // Returns only this call's output, not what earlier calls printed.
        return R("show");
    }

    /// <summary>Plays from the start menu and hits the first enemy of the given kind with drops, once a hit.</summary>
    static string HitEnemy(string kind, int hits)
    {
        // The trailing show prints the names the enemy pattern is matched against. The pattern
        // takes one digit each for the block and enemy index, so a name such as Block10 would not
        // match.
        var o = P("Gameplay", "frames 1;click Play;frames 1;show");
        var enemy = Name(o, @"Block\d\.Enemy\d\." + kind);
        // Each hit is a tap followed by a touch of the dropped Shit(Clone) on the chosen enemy.
        // The outputs are appended, so callers search everything printed, including the first
        // show.
        for (int i = 0; i < hits; i++)
            o += R("tap;touch Shit(Clone) " + enemy);
        return o;
    }

    // Boot and services
    [Theory]
    [InlineData(0, "FullScreen")]
    [InlineData(1, "Gameplay")]
    public void BootBringsUpTheServicesThenTheIntroOncePerInstall(int videoWatched, string next)
    {
        // The saved videoWatched flag picks the scene that follows the loader: 0 gives FullScreen,
        // 1 goes straight to Gameplay.
        PlayerPrefs.SetInt("videoWatched", videoWatched);
        var o = P("GameCenter", "seconds 1;show");
        Assert.Contains("scene: GameCenter", o);
        Assert.True(Get<AudioSource>("Music").isPlaying);
        // After these extra commands, the output must show the AssetsLoader scene with its slider
        // at 95 and the three loaded markers.
        o += R("seconds 2;frames 33;show");
        foreach (var line in new[] { "scene: AssetsLoader", "Slider=95", "Parse Loaded | In App Loaded | Flury Done Loaded" })
            Assert.Contains(line, o);
        o += R("seconds 2;show");
        foreach (var line in new[] { "CrashReporting: Init", "Social Gaming Initialized", "Social: signed in", "AdColony Configure", "scene: " + next })
            Assert.Contains(line, o);
        // Only the unwatched row checks that the flag is now saved as 1. Both rows expect
        // chalangeCount to be 1 after boot.
        if (videoWatched == 0)
            Assert.Equal(1, PlayerPrefs.GetInt("videoWatched"));
        Assert.Equal(1, PlayerPrefs.GetInt("chalangeCount"));
        Assert.True(Get<AudioSource>("Music").isPlaying);
    }

    // Intro video
    [Theory]
    [InlineData("seconds 6")]
    [InlineData("click Skip;seconds 1")]
    public void IntroVideoEndsOrIsSkippedIntoGameplay(string commands)
    {
        // Five seconds in, the intro video must be playing in FullScreen. Both data rows must then
        // end in Gameplay.
        var o = P("GameCenter", "seconds 5;show");
        Assert.Contains("MediaPlayerCtrl plays https://example.com/video/intro.mp4", o);
        Assert.Contains("scene: FullScreen", o);
        Assert.Contains("scene: Gameplay", R(commands + ";show"));
    }

    // Bird shop: a tap keeps the bird, a swipe turns the carousel
    [Theory]
    [InlineData("tap", "Pip", 0)]
    [InlineData("press 100 300;release 300 300", "Owl", 3)]
    [InlineData("press 300 300;release 100 300", "Phoenix", 1)]
    [InlineData("click BirdLeft;frames 30;click BirdRight", "Pip", 0)]
    [InlineData("click BirdRight;frames 30;click BirdRight", "Crow", 2)]
    public void CarouselTurnsOnASwipeOrAButtonWrappingAndSavesTheBird(string commands, string bird, int index)
    {
        // The 30 frames after the commands let the carousel settle before show. The rows imply a
        // ring of four birds: Pip 0, Phoenix 1, Crow 2, Owl 3. Stepping back from Pip wraps to
        // Owl.
        var o = P("Gameplay", "frames 1;" + commands + ";frames 30;show");
        Assert.Contains("Name: " + bird, o);
        // Precision 1 compares after rounding to one decimal, so the chosen bird must stand within
        // about 0.05 of x = 0.
        Assert.Equal(0, GameObject.Find(bird).transform.position.x, 1);
        Assert.Equal(index, PlayerPrefs.GetInt("currentBird"));
        // Crow must set both double-score flags, and Owl the infinite-energy flag. Every other
        // bird leaves them false.
        Assert.Equal(bird == "Crow", GameManager.temporaryDoubleScore && GameManager.doubleCoins);
        Assert.Equal(bird == "Owl", GameManager.temporaryInfiniteEnergy);
    }

    // Bird shop
    [Theory]
    [InlineData(100, "NotEnough")]
    [InlineData(200, "BuyConfirm")]
    public void BuyingABirdAsksToConfirmOnlyWhenTheBugsSuffice(int bugs, string popup)
    {
        // The price checked below is 150, so 100 bugs must open NotEnough and 200 must open
        // BuyConfirm.
        PlayerPrefs.SetInt("totalCoins", bugs);
        Assert.Contains("StartBugs: " + bugs, P("Gameplay", "frames 1;show"));
        // The event resets the start field to 0; after a second it must show the saved total
        // again. BirdRight moves from Pip to Phoenix, the bird for sale.
        Assert.Contains("StartBugs: 0", R("event StartMenu AnimateStartCoinField;show"));
        Assert.Contains("StartBugs: " + bugs, R("seconds 1;event PipAye RandomBlink 0;click BirdRight;show"));
        Assert.Contains("BirdForSalePrice: 150", Show());
        R("click Buy");
        Assert.True(Active(popup));
        if (popup != "BuyConfirm")
            return;
        var o = R("click BuyYes;frames 2;show");
        Assert.Contains("BirdOwnedName: Phoenix", o);
        // Two frames after BuyYes the field must not yet read 50 (200 - 150). It must read 50
        // after one more second, while the saved total is already 50.
        Assert.DoesNotContain("StartBugs: 50", o);
        Assert.Contains("StartBugs: 50", R("seconds 1;show"));
        Assert.Equal(50, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Phoenixpurchased"));
    }

    // A round
    [Fact]
    public void ARoundFlapsDropsScoresCollectsAndStreamsObstacles()
    {
        // With the best score at 16, sixteen hits only tie it, so BestScoreFlag stays hidden. The
        // seventeenth hit below raises the bonus to +17 and must show the flag.
        PlayerPrefs.SetInt("bestScore", 16);
        var o = HitEnemy("Car", 16) + Show();
        foreach (var line in new[] { "EnergyBar=52", "Score: 16", "CoinBonus1: +16" })
            Assert.Contains(line, o);
        Assert.False(Active("BestScoreFlag"));
        Assert.True(Active("Mountain1"));
        var walker = GameObject.Find(Name(o, @"Block\d\.Enemy\d\.Pedestrian")).transform;
        // The event runs Generate on the pedestrian found in the output.
        R("event " + walker.name + " Generate 0");
        // the leaves fall around the pedestrian, wherever it stands
        var leaf = GameObject.Find("Leaf(Clone)").transform.position - walker.position;
        // The bounds scale with the pedestrian's lossyScale: within twice its width on either side
        // and up to three heights above it. This lets the check hold for any scale the walker has.
        Assert.True(Mathf.Abs(leaf.x) <= 2 * Mathf.Abs(walker.lossyScale.x) && leaf.y >= 0 && leaf.y <= 3 * walker.lossyScale.y, leaf.x + " " + leaf.y);
        o = R("press;frames 20;show");
        // Holding the press for 20 frames must push Pip's vertical speed above 20. The number is
        // parsed with the invariant culture because the output writes it with '.'.
        Assert.True(float.Parse(Name(o, @"(?<=Pip\(vy )[\d.]+"), System.Globalization.CultureInfo.InvariantCulture) > 20, o);
        Assert.Contains("Shit(Clone)", o);
        var car = Name(o, @"Block\d\.Enemy\d\.Car");
        o = R("release;touch Shit(Clone) " + car + ";frames 1;show");
        Assert.Contains("CoinBonus1: +17", o);
        Assert.True(Active("BestScoreFlag"));
        // One round of collecting: a drop on the ground, an energy pickup, a coin, then a spawned
        // coin picked up a second later. The next lines expect a grounded drop, the bar at 76 and
        // two coins.
        o = R("tap;touch Shit(Clone) Ground;touch Pip Block1.Energy;touch Pip Block1.Coin;event CoinSpawner Spawn;seconds 1;touch Pip SpawnCoin3.Coin;show");
        Assert.True(Active("ShitGrounded(Clone)"));
        Assert.Contains("EnergyBar=76", o);
        Assert.Contains("coins 2", o);
        // Four more seconds must bring in blocks whose names include an obstacle type.
        Assert.Matches(@"Block\d\.Obstacle\d\.Type\d", R("seconds 4;show"));
    }

    // A round: an infinite-energy bird shows the infinite icon
    [Theory]
    [InlineData(0, false)]
    [InlineData(3, true)]
    public void InfiniteEnergyBirdShowsTheInfiniteIcon(int bird, bool infinite)
    {
        // Both rows also save the Owl as purchased. Only index 3, the Owl in the carousel's order,
        // must show the infinite icon instead of the energy one.
        PlayerPrefs.SetInt("currentBird", bird);
        PlayerPrefs.SetInt("Owlpurchased", 1);
        P("Gameplay", "frames 1;click Play;frames 1");
        Assert.Equal(infinite, Active("EnergyInfinite"));
        Assert.Equal(!infinite, Active("EnergyChery"));
    }

    // Death, continue and end
    [Fact]
    public void DeathOffersTheContinueThenTheShareAndTheEndMenuThenRestarts()
    {
        // A single car hit makes the round's score 1, which the end menu and bestScore must show
        // later.
        HitEnemy("Car", 1);
        var o = R("touch Pip Block1.Coin;seconds 4;show");
        // Touching an obstacle must offer VideoToContinue. Watching it shows the Counter, and
        // after three seconds a tap must unpause the game.
        R("touch Pip " + Name(o, @"Block\d\.Obstacle\d\.Type\d") + ";frames 1");
        Assert.True(Active("VideoToContinue"));
        R("click WatchVideo;frames 1");
        Assert.True(Active("Counter"));
        R("seconds 3;click TapControl;frames 1");
        Assert.False(GameManager.paused);
        // The ground hit must now bring up HighScoreShare. Skipping it must lead to the end menu
        // with score and bugs at 1.
        R("touch Pip Ground;frames 1");
        Assert.True(Active("HighScoreShare"));
        o = R("click ShareSkip;seconds 1;show");
        foreach (var line in new[] { "EndScore: 1", "EndBugs: 1", "DalyChalangeButton", "bestScore 1" })
            Assert.Contains(line, o);
        Assert.Equal(1, PlayerPrefs.GetInt("bestScore"));
        // Restart must bring back an unpaused round at score 0.
        o = R("click Restart;seconds 1;show");
        Assert.Contains("paused False", o);
        Assert.Contains("Score: 0", o);
    }

    // Daily challenge
    [Fact]
    public void DailyChallengeFiveThrowsThenTheDoubledScoreGoesToTheBugs()
    {
        PlayerPrefs.SetInt("chalangeCount", 2);
        // Starts the challenge from the end menu of a round lost at once on the ground. The saved
        // chalangeCount of 2 is set before the scene starts.
        P("Gameplay", "frames 1;click Play;touch Pip Ground;frames 1;click NoThanks;frames 1;click DalyChalangeButton;seconds 1;frames 2");
        Assert.True(Active("Tutorial"));
        R("click TutorialTap;frames 2");
        string[] kinds = { "Paper", "Plastic", "Glass" };
        for (int i = 0; i < 5; i++)
        {
            // Takes the first word printed before "(Clone)" as the kind of trash just thrown.
            var trash = Name(R("tap;show"), @"\w+(?=\(Clone\))");
            // The first throw goes to the next bin in the cycle and must print NO. For example,
            // Glass (index 2) goes to (2 + 1) % 3 = 0, the PaperBin. The other four go to their
            // own bin and must print YES.
            var bin = i == 0 ? kinds[(System.Array.IndexOf(kinds, trash) + 1) % 3] : trash;
            var o = R("touch " + trash + "(Clone) " + bin + "Bin;gone DalyPlayer");
            Assert.Contains(i == 0 ? "NO" : "YES", o);
        }
        var end = R("seconds 1;show");
        // The end score must be 80 after four right throws. DoubleScore must then save 2 × 80 =
        // 160 bugs.
        Assert.Contains("DalyEndScore: 80", end);
        Assert.False(Active("Tutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("chalangePlayd"));
        Assert.Contains("scene: Gameplay", R("click DoubleScore;seconds 1;show"));
        Assert.Equal(160, PlayerPrefs.GetInt("totalCoins"));
        // A normal round after the challenge: one hit on any enemy, then a ground loss. The end
        // menu must no longer offer the challenge button.
        var enemy = Name(R("frames 1;click Play;frames 1;show"), @"Block\d\.Enemy\d\.\w+");
        R("tap;touch Shit(Clone) " + enemy + ";touch Pip Ground;frames 1;click NoThanks;frames 1");
        Assert.True(Active("EndMenu"));
        Assert.False(Active("DalyChalangeButton"));
        // The achievements count the hits again once back in the game.
        Assert.Equal(1, PlayerPrefs.GetInt("SocialEnemy0value") + PlayerPrefs.GetInt("SocialEnemy1value") + PlayerPrefs.GetInt("SocialEnemy2value"));
    }

    // Achievements: the list shows the next step right after a collect
    [Fact]
    public void AchievementStepIsReportedShownCollectedAndTheNextStepListed()
    {
        // Five pedestrian hits must complete the first step (Hit 5 Pedestrians), report 100
        // progress and show ZepelinPedestrian.
        var o = HitEnemy("Pedestrian", 5);
        Assert.True(Active("ZepelinPedestrian"));
        Assert.Contains("Social: progress android.pedestrian_1 100", o);
        o = R("touch Pip Ground;frames 1;click NoThanks;frames 1;click Home;seconds 1;click AchivmentsButton;frames 1;show");
        foreach (var line in new[] { "AchivmentsBadgeCount: 1", "Achivment0Title: Pedestrian", "Achivment0Text: Hit 5 Pedestrians", "Achivment0Reward: 10x", "Achivment0Progress=1", "Collect0" })
            Assert.Contains(line, o);
        // Collecting pays the 10x reward as 10 bugs. The list must then show the next step, where
        // the same 5 hits out of 20 give progress 0.25, and no Collect0 button.
        o = R("click Collect0;show");
        foreach (var line in new[] { "Achivment0Title: Street Sweeper", "Achivment0Text: Hit 20 Pedestrians", "Achivment0Reward: 25x", "Achivment0Progress=0.25" })
            Assert.Contains(line, o);
        Assert.DoesNotContain("Collect0", o);
        Assert.Equal(10, PlayerPrefs.GetInt("totalCoins"));
        // After the list closes, the badge must be gone. SetEarndGoods with 0 must show EarndBugs,
        // not EarndBird.
        R("click AchivmentsClose;event EarndGoods SetEarndGoods 0");
        Assert.False(Active("AchivmentsBadge"));
        Assert.True(Active("EarndBugs") && !Active("EarndBird"));
    }

    // Facebook and sharing
    [Fact]
    public void FacebookButtonLogsInAndOut()
    {
        var o = P("Gameplay", "frames 1;show");
        // Reads the label the run starts with, so the test holds whether the account starts
        // connected or not. Two clicks must bring the label back.
        var before = Name(o, @"(?<=FacebookLoginLabel: )\w+");
        var after = before == "Connect" ? "Disconnect" : "Connect";
        Assert.Contains("FacebookLoginLabel: " + after, R("click FacebookLogin;show"));
        Assert.Contains("FacebookLoginLabel: " + before, R("click FacebookLogin;show"));
    }

    // Facebook and sharing: a share from the high-score panel pays and opens the end menu
    [Theory]
    [InlineData("ShareFacebook", "FB ShareLink")]
    [InlineData("ShareEveryplay", "Everyplay uploads")]
    public void HighScoreSharePaysTheScoreInBugsThenShowsTheEndMenu(string button, string shared)
    {
        // Both rows save noAdes before the round. Two car hits must make the share panel offer 2
        // bugs.
        PlayerPrefs.SetInt("noAdes", 1);
        HitEnemy("Car", 2);
        var o = R("touch Pip Ground;frames 1;show");
        Assert.Contains("ShareText: and get | 2 Bugs", o);
        // Either share button must log its share, pay the 2 bugs into totalCoins and replace the
        // panel and overlay with the end menu.
        o = R("click " + button + ";seconds 1;show");
        Assert.Contains(shared, o);
        Assert.Contains("EndBugs: 2", o);
        Assert.False(Active("HighScoreShare") || Active("Overlay"));
        Assert.Equal(2, PlayerPrefs.GetInt("totalCoins"));
    }

    // Feedback
    [Theory]
    [InlineData("Mail", "mailto:support@studio.example?subject=Game%20Feedback", 0)]
    [InlineData("Rate", "market://details?id=com.studioexample.game", 1)]
    [InlineData("Privacy", "http://studio.example/support", 0)]
    public void FeedbackOpensTheMailTheStoreOrThePrivacyPage(string button, string url, int rated)
    {
        // Each button must print its URL. Only Rate must save isRated as 1.
        Assert.Contains("OpenURL: " + url, P("Gameplay", "frames 1;click Settings;click " + button));
        Assert.Equal(rated, PlayerPrefs.GetInt("isRated"));
    }

    // Settings: a saved SFX volume reaches the SFX mixer at start
    [Fact]
    public void VolumesAreSavedAndReachTheMixersAtTheNextStart()
    {
        P("Gameplay", "frames 1;click Settings;set MusicVolume -30;set SfxVolume -20");
        // The sliders' values must be saved, since the new start reads them back into the mixers
        // as -30 and -20.
        Host.Quit();
        P("Gameplay", "frames 2");
        float music, sfx;
        var manager = Get<GameManager>("GameManager");
        Assert.True(manager.MusicMixer.GetFloat("Volume", out music));
        Assert.True(manager.SFXMixer.GetFloat("Volume", out sfx));
        Assert.Equal(-30, music);
        Assert.Equal(-20, sfx);
    }

    // Pause and the background
    [Fact]
    public void PauseAndTheBackgroundStopTimeAndResumeRestoresIt()
    {
        // The saved music volume is -30. While the game is paused the mixer must read -50, and
        // Resume must put it back to -30.
        PlayerPrefs.SetFloat("musicVolume", -30);
        P("Gameplay", "frames 1;click Play;click Pause");
        var mixer = Get<GameManager>("GameManager").MusicMixer;
        float music;
        Assert.True(Active("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(mixer.GetFloat("Volume", out music) && music == -50, "music " + music);
        R("click Resume");
        Assert.False(Active("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(mixer.GetFloat("Volume", out music) && music == -30, "music " + music);
        // The Log text collects one line for each pause and resume.
        Assert.Equal("PAUSE\nRESUME\n", Get<Text>("Log").text);
        // the app coming back leaves the pause menu's game stopped
        R("click Pause;app pause;app resume");
        Assert.Equal(0, Time.timeScale);
        Assert.True(mixer.GetFloat("Volume", out music) && music == -50, "music " + music);
        // After Resume, leaving the app must stop time. Returning must print the badge line and
        // set timeScale back to 1.
        R("click Resume;app pause");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Pushwoosh badge 0", R("app resume"));
        Assert.Equal(1, Time.timeScale);
    }

    // Debug panel: the speed survives a restart
    [Fact]
    public void DebugPanelTunesThePlayAndItsSpeedAndDistanceSurviveARestart()
    {
        // The slider values must show in the speed field and the FPS label. The velocity slider's
        // 30 must become Pip's speed on the next tap.
        var o = P("Gameplay", "frames 1;click DebugButton;frames 1;set SpeedSlider 12;set ObstacleDistanceSlider 9;set VelocitySlider 30;seconds 1;show");
        Assert.Contains("SpeedField: Speed= 12", o);
        Assert.Contains("FPS: 60.00 FPS", o);
        Assert.Contains("Pip(vy 30)", R("click DebugClose;click Play;tap;show"));
        Host.Quit();
        // After Host.Quit and a new start, the speed and distance sliders must show the values set
        // before the restart.
        o = P("Gameplay", "frames 1;click DebugButton;frames 1;show");
        Assert.Contains("SpeedSlider=12", o);
        Assert.Contains("ObstacleDistanceSlider=9", o);
    }

    // Debug panel
    [Fact]
    public void ShowObstaclesOffLeavesTheBlocksWithoutObstacles()
    {
        // Eight seconds of play with ShowObstacles off must print no block names containing
        // Obstacle.
        var o = P("Gameplay", "frames 1;click DebugButton;frames 1;set ShowObstacles off;click DebugClose;click Play;seconds 8;show");
        Assert.DoesNotMatch(@"Block\d\.Obstacle", o);
    }

    // Ad test panel
    [Fact]
    public void AdTestPanelShowsAdsAndLogsEachCallback()
    {
        // The log lines are matched exactly as the ad panel writes them. No reward line may appear
        // until the rewarded video is shown.
        P("AdColony", "frames 1;click ShowVideo");
        var log = Get<Text>("DebugText").text;
        foreach (var line in new[] { "Ad Availability Changed:truefor zoneYOUR_REWARDED_ZONE", "Video Started", "Video Shown with result: true", "Vudeo Finished With Info shown: true" })
            Assert.Contains(line, log);
        Assert.DoesNotContain("Reward", log);
        R("click ShowRewarded;click Pause;click Resume");
        // The reward line must come before the pause and resume lines, and Resume must leave
        // timeScale at 1.
        Assert.EndsWith("Reward Resived \nPAUSE\nRESUME\n", Get<Text>("DebugText").text);
        Assert.Equal(1, Time.timeScale);
    }

    // Menu bird
    [Fact]
    public void MenuBirdBobsOnItsCurveUntilTappedThenFlapsUp()
    {
        // Captures the menu bird's vertical speed while it is kinematic. Two samples ten frames
        // apart must differ, and a tap must set the speed to 40.
        var vy = @"(?<=Bird\(vy )[-\d.]+(?= kinematic\))";
        Assert.NotEqual(Name(P("GameCenter", "frames 20;show"), vy), Name(R("frames 10;show"), vy));
        Assert.Contains("Bird(vy 40)", R("tap;show"));
    }
}
