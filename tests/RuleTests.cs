/*
 * Exercises the game's rules as xUnit tests built on Harness. Each test assigns static settings or
 * PlayerPrefs, calls Play with a scene name and step strings such as "frames 1", "click Play" or
 * "touch Pip Ground", and then reads component fields, static scores or whether a panel is active.
 * Run sends further steps within the same test. Tests whose outcome depends on a starting value
 * assign it before Play. Two helpers pick a block's enemy and fire its trigger directly while
 * capturing console output, so tests can look for logged events such as a reported achievement or
 * a shown video.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on, part by part, through the scenes' own objects.
/// </summary>
public class RuleTests : Harness
{
    /// <summary>The enemy a first-round (Type0) block shows in its slot.</summary>
    static Enemy EnemyIn(string block, int slot)
    {
        // Indexes the block's enemys list by slot and takes the Enemy component of that slot's
        // currentEnemy, so the slot must already hold an enemy object; every caller runs at least
        // one frame of the scene first.
        return Get<LevelBlockManager>(block).enemys[slot].currentEnemy.GetComponent<Enemy>();
    }

    /// <summary>A drop lands on the enemy, as the engine reports the trigger; returns what it logged.</summary>
    static string Hit(Enemy enemy, int times = 1)
    {
        // Console output goes to this writer only while the hits run, so the returned text holds
        // just what those hits logged, for example "Achivment Reported".
        var writer = new StringWriter();
        var old = Console.Out;
        Console.SetOut(writer);
        try
        {
            // The trigger is called directly with a null collider, once per time, with no physics
            // contact involved.
            for (int i = 0; i < times; i++)
                enemy.OnTriggerEnter2D(null);
        }
        finally
        {
            // Restored in finally so a trigger that throws does not leave later output going into
            // this writer.
            Console.SetOut(old);
        }
        return writer.ToString();
    }

    // LevelBlockManager, ObstacleManager and LevelManager

    [Fact]
    public void BlockSizeLaysOutTheSpawnGrid()
    {
        Play("Gameplay", "frames 1"); // LevelManager sizes each block 10 x 9.2; margin 1, middle row raised 0.5
        var points = Get<LevelBlockManager>("Block1").assetSpawnPoints;
        // Column spacing: the block is 10 wide with a margin of 1 on each side, leaving 8 split in
        // three, so h = 2.667 and the columns sit at -2.667, 0 and 2.667.
        float h = 8f / 3;
        // Point i is in row i / 3 and column i % 3. The bottom and top rows sit at minus and plus
        // half the 9.2 height, and the middle row is at the raised 0.5, so point 4 is (0, 0.5).
        float[] rows = { -4.6f, 0.5f, 4.6f };
        for (int i = 0; i < 9; i++)
        {
            Assert.Equal(h * (i % 3) - h, points[i].position.x, 3);
            Assert.Equal(rows[i / 3], points[i].position.y, 3);
        }
    }

    /// <summary>Each shown obstacle as "POINT:TYPE", sorted.</summary>
    static string Layout(LevelBlockManager block)
    {
        // Finds each shown obstacle's spawn point by exact position match (FindIndex gives -1 if
        // none matches) and keeps the text after the last dot of the obstacle's name. Sorting
        // makes the string independent of list order, so a regex can match it.
        return string.Join(" ", block.obstacles.Where(o => o.gameObject.activeSelf)
            .Select(o => Array.FindIndex(block.assetSpawnPoints, p => p.position == o.transform.localPosition) + ":" + o.currentObstacle.name.Split('.').Last())
            .OrderBy(s => s));
    }

    /// <summary>
    /// reserved counts points marked full that hold no obstacle, enemy, energy or coin.
    /// </summary>
    [Theory]
    [InlineData(0, "^$", 0)]
    [InlineData(1, "^[0-2]:Type1 [6-8]:Type3$", 0)]
    [InlineData(2, "^(1:Type2|7:Type4)$", 1)]                  // the centre kept free
    [InlineData(3, "^(0:Type2 8:Type4|2:Type2 6:Type4)$", 2)]  // the middle row's sides kept free
    public void BlockTypeSetsItsObstaclesAndTheRestTakeFreePoints(int type, string layout, int reserved)
    {
        Play("Gameplay", "frames 1");
        var block = Get<LevelBlockManager>("Block1");
        // Twelve generations sample the random choices, and the regex alternatives cover each
        // layout a type may pick; type 3, for example, puts Type2 and Type4 on opposite corners of
        // the grid.
        for (int n = 0; n < 12; n++)
        {
            block.GenerateLevelBlock(type, 0);
            Assert.Matches(layout, Layout(block));
            var shown = block.obstacles.Where(o => o.gameObject.activeSelf).Select(o => o.transform.localPosition).ToList();
            Assert.Equal(shown.Count, shown.Select(p => p.x).Distinct().Count()); // no two in a column
            int enemies = block.enemys.Count(e => e.gameObject.activeSelf);
            // Obstacles on the bottom row (y = -4.6) take enemy places. Type 1 puts Type1 on
            // points 0 to 2, leaving 2 enemies, while type 2 leaves 2 or 3 depending on whether
            // its obstacle lands on point 1 or point 7.
            Assert.Equal(3 - shown.Count(p => p.y < -4), enemies);
            Assert.True(block.energy.activeSelf && block.coin.activeSelf);
            // Sum check for type 1: 2 obstacles + 2 enemies + energy + coin = 6 full points, which
            // only holds if no item was placed on a taken point.
            Assert.Equal(shown.Count + enemies + 2 + reserved, block.assetSpawnPoints.Count(p => p.full)); // none shares a point
        }
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(2, true)]
    public void OnlyHardType1BlocksBarTheMiddleRow(int difficulty, bool middle)
    {
        Play("Gameplay", "frames 1");
        var block = Get<LevelBlockManager>("Block1");
        bool seen = false;
        for (int n = 0; n < 12; n++)
        {
            block.GenerateLevelBlock(1, difficulty);
            // At difficulty 0 Type5 must not appear in any of the 12 layouts, and at difficulty 2
            // it must appear in at least one.
            seen |= Layout(block).Contains(":Type5");
        }
        Assert.Equal(middle, seen);
    }

    [Fact]
    public void ObstacleManagerHidesTheObstacleItShowedBefore()
    {
        Play("Gameplay", "frames 1");
        var obstacles = Get<LevelBlockManager>("Block1").obstacles[0];
        obstacles.GetObstacleByType(ObstacleManager.ObstacleTypes.Type1);
        var before = obstacles.currentObstacle;
        obstacles.GetObstacleByType(ObstacleManager.ObstacleTypes.Type2);
        // Asking the same manager for a second type hides the object it showed for the first type.
        Assert.False(before.activeSelf);
        Assert.True(obstacles.currentObstacle.activeSelf);
    }

    [Theory]
    [InlineData(20, 1)]  // mediumScore
    [InlineData(50, 2)]  // hardScore
    public void BlocksGetHarderAsTheScorePassesEachMark(int score, int difficulty)
    {
        // The score is forced after the round starts, and five seconds of play give the blocks
        // time to pick it up: 20 gives difficulty 1 and 50 gives difficulty 2.
        Play("Gameplay", "frames 1", "click Play");
        GameManager.score = score;
        Run("seconds 5");
        Assert.Equal(difficulty, (int)Get<LevelBlockManager>("Block1").currentDifficulty);
    }

    [Fact]
    public void BlocksHoldStillWhileTheGameIsPaused()
    {
        Play("Gameplay", "frames 1");
        var block = Get<LevelBlockManager>("Block1").transform;
        float x = block.position.x;
        Run("seconds 1");
        // Before Play is clicked, the block's x is unchanged after a full second; one frame after
        // the click, it has moved left.
        Assert.Equal(x, block.position.x);
        Run("click Play", "frames 1");
        Assert.True(block.position.x < x);
    }

    // BirdSelect

    [Fact]
    public void CarouselWrapsPastTheLastBirdAndItsNeighboursWrapBothWays()
    {
        // The carousel starts on index 3, whose right neighbour is Pip. The BirdRight button
        // (wired to SelectLeftBird) makes Pip current and wraps the index to 0, with Owl on its
        // left and Phoenix on its right.
        GameSettings.currentBird = 3;
        Play("Gameplay", "frames 1");
        var select = Get<BirdSelect>("BirdSelect");
        Assert.Equal("Pip", select.rightBird.name);
        Run("click BirdRight"); // SelectLeftBird
        Assert.Equal("Pip", select.currentBird.name);
        Assert.Equal("Owl", select.leftBird.name);
        Assert.Equal("Phoenix", select.rightBird.name);
        Assert.Equal(0, GameSettings.currentBird);
    }

    [Fact]
    public void BugsEqualToThePriceBuyTheBird()
    {
        // Coins exactly equal to the price pass the check: the confirm panel opens instead of
        // NotEnough, and buying leaves 0.
        GameSettings.totalCoins = 150; // the Phoenix's price
        Play("Gameplay", "frames 1", "click BirdRight", "click Buy");
        Assert.True(Active("BuyConfirm"));
        Assert.False(Active("NotEnough"));
        Run("click BuyYes", "seconds 1");
        Assert.Equal(0, GameSettings.totalCoins);
        Assert.True(Active("BirdOwned"));
    }

    // DalyChalangePlanner

    [Theory]
    [InlineData(-1, true, 3, 4)]    // played on the last day: one more
    [InlineData(-1, true, 10, 10)]  // capped at chalangeRewardMax
    [InlineData(0, true, 5, 5)]     // today's already counted
    [InlineData(-2, false, 4, 1)]   // a day missed: back to 1
    public void StreakRollsOnceADay(int days, bool played, int count, int expected)
    {
        // Dates are relative to today, so -1 is yesterday. With two starts on one day, the streak
        // from row one rolls once, from 3 to 4 and not to 5. hasPlayd stays true only when it was
        // set for today.
        DalyChalangePlanner.chalangeTime = DateTime.Now.Date.AddDays(days);
        DalyChalangePlanner.hasPlayd = played;
        DalyChalangePlanner.chalangeCount = count;
        Play("GameCenter", "frames 1");
        Play("GameCenter", "frames 1");  // a second start the same day keeps the streak
        Assert.Equal(expected, DalyChalangePlanner.chalangeCount);
        Assert.Equal(played && days == 0, DalyChalangePlanner.hasPlayd);
    }

    // DalyChalangeController

    [Fact]
    public void TutorialShowsOnTheFirstChallengeOnly()
    {
        // The first entry shows the tutorial, and a tap one frame in, while it still fades, hides
        // it. A second entry skips the tutorial and shows the player.
        Play("DalyChalange", "frames 1");
        Assert.True(Active("Tutorial"));
        // a tap while it still fades in hides it
        Run("frames 1", "click TutorialTap", "seconds 1");
        Assert.False(Active("Tutorial"));
        Play("DalyChalange", "frames 1");
        Assert.False(Active("Tutorial"));
        Assert.True(Active("DalyPlayer"));
    }

    // ScoreManager and Enemy

    [Fact]
    public void BonusAddsUpOverItsEnemyAndAnotherEnemyTakesAFreeOne()
    {
        Play("Gameplay", "frames 1");
        Enemy a = EnemyIn("Block1", 0), b = EnemyIn("Block1", 1);
        // a is hit twice, giving one bonus reading "+2" under a. b's hit then takes the next free
        // slot, so slot 2 stays unused.
        Hit(a, 2);
        Run("frames 30");
        Hit(b);
        var bonus = Get<ScoreManager>("ScoreManager").coins;
        Assert.Same(a.gameObject, bonus[0].parent);
        Assert.Equal("+2", bonus[0].GetComponent<Text>().text);
        Assert.Same(b.gameObject, bonus[1].parent);
        Assert.False(bonus[2].gameObject.activeSelf);
        // the first bonus ends its life before b's, whose bonus still adds up
        Run("frames 40");
        Hit(b);
        Assert.Equal("+2", bonus[1].GetComponent<Text>().text);
        Assert.False(bonus[0].gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true, 0, 2)]   // the saved double score
    [InlineData(false, 2, 2)]  // the Crow's perk
    [InlineData(true, 2, 4)]
    public void EnemyHitIsDoubledByEachDoubleScore(bool saved, int bird, int score)
    {
        // Each source doubles on its own: either one alone makes a hit worth 2, and both together
        // make it worth 4.
        GameSettings.doubleScore = saved;
        GameSettings.currentBird = bird;
        Play("Gameplay", "frames 1");
        Hit(EnemyIn("Block1", 0));
        Assert.Equal(score, GameManager.score);
    }

    // Player

    [Fact]
    public void TapSpendingTheLastEnergyDropsNothing()
    {
        // Starting from 3 energy, one tap empties the bar, and no drop clone appears.
        Play("Gameplay", "frames 1", "click Play", "set EnergyBar 3", "tap");
        Assert.Equal(0, Get<Slider>("EnergyBar").value);
        Assert.False(Active("Shit(Clone)"));
    }

    [Fact]
    public void InfiniteEnergyBirdNeitherSpendsEnergyNorTakesPickups()
    {
        PlayerPrefs.SetInt("Owlpurchased", 1);
        // With Owl owned and picked through BirdLeft, the tap leaves the bar at 50 yet still
        // drops, and touching the energy pickup leaves it active.
        Play("Gameplay", "frames 1", "click BirdLeft", "click Play", "frames 1", "set EnergyBar 50", "tap", "touch Owl Block1.Energy"); // the blocks were laid out for the Pip
        Assert.Equal(50, Get<Slider>("EnergyBar").value);
        Assert.True(Active("Shit(Clone)"));
        Assert.True(Active("Block1.Energy"));
    }

    // Coin

    [Fact]
    public void DoubleCoinsCountACoinAsTwo()
    {
        GameSettings.currentBird = 2; // the Crow
        PlayerPrefs.SetInt("Crowpurchased", 1);
        // With Crow current and owned, touching one coin adds 2 to the coin count and spawns the
        // DoubleCoins effect.
        Play("Gameplay", "frames 1", "click Play", "frames 1", "touch Crow Block1.Coin");
        Assert.Equal(2, GameManager.coins);
        Assert.True(Active("DoubleCoins(Clone)"));
    }

    // EndMenu (the shipped config: the interstitial every 3rd round, the free-bugs video from the 2nd)

    static string Die()
    {
        // Ends a round: the bird touches the ground, the continue offer is declined, and half a
        // second passes. The log is returned so callers can search it for a shown video.
        return Run("touch Pip Ground", "click NoThanks", "seconds 0.5");
    }

    [Theory]
    [InlineData(25, 25)]
    [InlineData(4, 10)]
    public void FreeBugsVideoPaysTheLargerOfScoreAndReward(int score, int paid)
    {
        // A score of 25, above the reward, pays 25; a score of 4 pays the reward of 10.
        Play("Gameplay", "frames 1", "click Play");
        GameManager.score = score;
        Die();
        Get<EndMenu>("EndMenu").WatchVideo();
        Assert.Equal(paid, GameSettings.totalCoins);
    }

    [Fact]
    public void InterstitialShowsEveryThirdRound()
    {
        Play("Gameplay", "frames 1", "click Play");
        var shown = new List<int>();
        for (int round = 1; round <= 6; round++)
        {
            // Six rounds are played in one session, restarting between them, and only the logs of
            // rounds 3 and 6 name the interstitial zone.
            if (Die().Contains("AdColony video " + Scenes.InterstitialZone + " shown"))
                shown.Add(round);
            Run("click Restart", "seconds 2");
        }
        Assert.Equal(new[] { 3, 6 }, shown);
    }

    [Theory]
    [InlineData(false, 2, false)]  // today's challenge not played: its button instead
    [InlineData(true, 1, false)]   // played, but the first round
    [InlineData(true, 2, true)]
    public void FreeBugsOfferedAfterTodaysChallengeAtTheFrequency(bool played, int rounds, bool offered)
    {
        // Setting the challenge time to today counts as having played it. The loop first plays
        // rounds - 1 deaths, so the death checked afterwards is the given round.
        if (played)
            DalyChalangePlanner.chalangeTime = DateTime.Now.Date;
        Play("Gameplay", "frames 1", "click Play");
        for (int round = 1; round < rounds; round++)
        {
            Die();
            Run("click Restart", "seconds 2");
        }
        Die();
        Assert.Equal(offered, Active("EarnFreeBugs"));
        Assert.Equal(!played, Active("DalyChalangeButton"));
    }

    // ControllerScript and VideoToContinue

    [Theory]
    [InlineData(1, false, 0, "Counter")]          // the Phoenix's second life comes first
    [InlineData(0, true, 1, "EndMenu")]           // a score that only equals the best
    public void DeathLeadsToTheFirstBranchThatApplies(int bird, bool noAds, int best, string shown)
    {
        // Phoenix is always marked owned. In the first row it is current, and its second life wins
        // over every panel. In the second row Pip plays with no ads and a score equal to the best,
        // which skips both the video and the high-score share.
        GameSettings.currentBird = bird;
        GameSettings.noAdes = noAds;
        GameSettings.bestScore = best;
        PlayerPrefs.SetInt("Phoenixpurchased", 1);
        Play("Gameplay", "frames 1", "click Play");
        // One hit makes the score 1 before death, so the comparison with the best score is exact.
        Hit(EnemyIn("Block1", 0));
        Run("touch " + Get<BirdSelect>("BirdSelect").currentBird.name + " Ground");
        foreach (var panel in new[] { "Counter", "VideoToContinue", "HighScoreShare", "EndMenu" })
            Assert.Equal(panel == shown, Active(panel));
        Assert.Equal(1, GameManager.score);
    }

    [Fact]
    public void SecondLifeServesOnce()
    {
        GameSettings.currentBird = 1;
        PlayerPrefs.SetInt("Phoenixpurchased", 1);
        // After the second life's 3.5 second counter, tapping TapControl resumes play. The next
        // ground touch then brings up the continue offer rather than a second revival.
        Play("Gameplay", "frames 1", "click Play", "tap", "touch Phoenix Ground", "seconds 3.5", "click TapControl");
        Assert.True(Get<Rigidbody2D>("Phoenix").isKinematic); // back on its idle curve until the next tap
        Run("touch Phoenix Ground");
        Assert.True(Active("VideoToContinue"));
    }

    [Fact]
    public void ContinueOfferLeftAloneRunsOutIntoTheEndMenu()
    {
        // The offer is still up at 4.9 seconds and gone by 5.1, with the end menu in its place.
        Play("Gameplay", "frames 1", "click Play", "touch Pip Ground", "seconds 4.9");
        Assert.True(Active("VideoToContinue"));
        Run("seconds 0.2");
        Assert.False(Active("VideoToContinue"));
        Assert.True(Active("EndMenu"));
    }

    // SocialGaming (the pedestrian's steps: 5 hits for 10 bugs, 20 for 25, 50 for 50)

    [Fact]
    public void HitsShortOfTheStepOnlyAdvanceItsProgress()
    {
        Play("Gameplay", "frames 1");
        // enemys[0].enemys[0] is the first enemy object of slot 0's list. Four of the five hits
        // the step needs give progress 0.8, with no report and no zeppelin, and the raw count 4 is
        // saved.
        var pedestrian = Get<LevelBlockManager>("Block1").enemys[0].enemys[0].GetComponent<Enemy>();
        string log = Hit(pedestrian, 4);
        var step = SocialGaming.Instance.enemyProgress[0].achivments[0];
        Assert.Equal(0.8, step.progress, 3);
        Assert.False(step.complited);
        Assert.DoesNotContain("Achivment Reported", log);
        Assert.False(Active("Zepelin"));
        Assert.Equal(4, PlayerPrefs.GetInt("SocialEnemy0value"));
    }

    [Fact]
    public void CompletedStepIsReportedOnce()
    {
        Play("Gameplay", "frames 1");
        var pedestrian = Get<LevelBlockManager>("Block1").enemys[0].enemys[0].GetComponent<Enemy>();
        // The fifth hit completes the step and logs the report once; a sixth hit logs none.
        Assert.Contains("Achivment Reported", Hit(pedestrian, 5));
        Assert.DoesNotContain("Achivment Reported", Hit(pedestrian));
    }

    [Theory]
    [InlineData(4, 0, false, false, 0, 0, "10x")]         // not complited: nothing
    [InlineData(50, 2, true, false, 50, 2, "Completed")]  // the last step stays current
    [InlineData(50, 2, true, true, 0, 2, "Completed")]    // collected before: nothing
    public void CollectPaysOnlyACompletedUncollectedStep(int value, int current, bool complited, bool collected, int paid, int next, string reward)
    {
        // Seeds the saved state: hit count, current step index, and that step's complited and
        // collected flags. In row two, step 2 is completed and uncollected, so it pays 50 and
        // stays current because it is the last step.
        string key = "SocialEnemy0_" + current;
        PlayerPrefs.SetInt("SocialEnemy0value", value);
        PlayerPrefs.SetInt("SocialEnemy0currentAchivment", current);
        PlayerPrefs.SetInt(key + "complited", complited ? 1 : 0);
        PlayerPrefs.SetInt(key + "collected", collected ? 1 : 0);
        Play("Gameplay", "frames 1", "click AchivmentsButton");
        SocialGaming.Instance.AchivmentCollect(0);
        Assert.Equal(paid, GameSettings.totalCoins);
        Assert.Equal(next, PlayerPrefs.GetInt("SocialEnemy0currentAchivment"));
        // The collected flag is set by a payout and stays set if it was already set.
        Assert.Equal(paid > 0 || collected ? 1 : 0, PlayerPrefs.GetInt(key + "collected"));
        Assert.Equal(reward, Get<Text>("Achivment0Reward").text);
    }

    // TextWithScoreAnimation

    [Fact]
    public void CountEndsExactlyOnItsTarget()
    {
        Play("Gameplay", "frames 1");
        var field = Get<TextWithScoreAnimation>("StartBugs");
        // Counting from 100 toward 40 shows a value strictly between them at 0.25 seconds. After
        // another second it lands exactly on 40, with both bounds left at 40.
        field.NumbersWithAnimation(100, 40);
        Run("seconds 0.25");
        Assert.InRange(int.Parse(field.text), 41, 99);
        Run("seconds 1");
        Assert.Equal("40", field.text);
        Assert.Equal(40, field.startNumber);
        Assert.Equal(40, field.endNumber);
    }
}
