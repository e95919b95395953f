// The "DalyChalange" scene as its scene file holds it: the flying bird with its trash, the bins and the panels.
using UnityEngine;
using static Kit;
using static PlayParts;

public static partial class Scenes
{
    /// <summary>
    /// Builds the DalyChalange scene by creating each object and handing it straight to a field of
    /// DalyChalangeController or DalyChalangePlayer, so the controller reaches the bird, the bins'
    /// animator, the sun and every panel through these assignments alone.
    /// </summary>
    public static void BuildDalyChalange()
    {
        var fade = SceneBase();
        var controller = Add<DalyChalangeController>("DalyChalangeController");
        controller.fadePostEffect = fade;
        controller.totalShoots = 5;
        fade.gameObject.AddComponent<MouseHitPoint>();

        // The bird flies its path (the host reports it leaving the screen) carrying one piece of trash.
        var path = Make("DalyPlayerPath", null, false);
        // The path was made inactive, so the bird and everything under it stay inactive in the
        // hierarchy until the path is activated; until then, GameObject.Find in the host's
        // commands cannot reach them.
        path.transform.position = new Vector3(0, 6);
        controller.player = path;
        var bird = Add<DalyChalangePlayer>("DalyPlayer", path.transform);
        bird.gameObject.tag = "Player";
        bird.gameObject.layer = LayerMask.NameToLayer("Player");
        bird.gameObject.AddComponent<SpriteRenderer>().sprite = Sprite("DalyPlayer");
        // GetComponent right after adding DalyChalangePlayer expects an AudioSource and a
        // Rigidbody2D to be on the object already; if either is absent, these lines throw.
        bird.GetComponent<AudioSource>().clip = Clip("Throw", 0.3f);
        // Kinematic, so gravity and forces leave the bird where its transforms put it.
        bird.GetComponent<Rigidbody2D>().isKinematic = true;
        Box(bird.gameObject, 2, 2);
        bird.ayeAnimator = Add<Animator>("DalyPlayerAye", bird.transform);
        bird.playerPropertys = Props("Pip", 0, "A plain little bird.", 0, p => { });
        bird.trashHolder = Make("DalyTrashHolder", bird.transform).transform;
        bird.trashHolder.localPosition = new Vector3(0, -1);
        // The same kinds array names the trash pieces and the bins and gives both the lowercased
        // kind as type: "Glass" makes a Glass piece and a GlassBin, both typed "glass".
        string[] kinds = { "Paper", "Plastic", "Glass" };
        bird.trash = new GameObject[kinds.Length];
        for (int i = 0; i < kinds.Length; i++)
        {
            var piece = Make(kinds[i]);
            piece.AddComponent<SpriteRenderer>().sprite = Sprite(kinds[i]);
            piece.AddComponent<Rigidbody2D>().isKinematic = true;
            // Unlike most boxes here, the trash box is not a trigger.
            Box(piece, 0.8f, 0.8f, false);
            var trash = piece.AddComponent<Trash>();
            trash.type = kinds[i].ToLowerInvariant();
            (trash.aSource = piece.AddComponent<AudioSource>()).clip = Clip("Crumple", 0.5f);
            trash.trashAnimator = piece.AddComponent<Animator>();
            // bird.trash keeps the value MakePrefab returns for each piece, in kinds order.
            bird.trash[i] = Host.MakePrefab(piece);
        }

        // The bins: the right one scores, a wrong one plays the miss; the ground keeps what lands on it.
        var bins = Make("Bins");
        bins.transform.position = new Vector3(0, -6);
        controller.treshFadeAnimator = bins.AddComponent<Animator>();
        // The loop runs once past the last kind: i 0..2 make bins at x = -3, 0 and 3, 2 wide, and
        // i == 3 makes the Ground, typed "ground", 40 wide and 2 units lower.
        for (int i = 0; i <= kinds.Length; i++)
        {
            var bin = Add<Bin>(i < kinds.Length ? kinds[i] + "Bin" : "Ground", bins.transform);
            bin.type = i < kinds.Length ? kinds[i].ToLowerInvariant() : "ground";
            bin.transform.localPosition = i < kinds.Length ? new Vector3(3 * i - 3, 0) : new Vector3(0, -2);
            Box(bin.gameObject, i < kinds.Length ? 2 : 40, 1);
            if (i < kinds.Length)
            {
                // Only the three real bins get particles and the hit clip; every entry, the Ground
                // included, gets the miss clip below.
                bin.particles = bin.gameObject.AddComponent<ParticleSystem>();
                (bin.aSource = bin.gameObject.AddComponent<AudioSource>()).clip = Clip("Yes", 0.5f);
            }
            (bin.bSource = bin.gameObject.AddComponent<AudioSource>()).clip = Clip("No", 0.5f);
        }
        // The sun is made at the world root, not under the bins.
        controller.sunFadeAnimator = Add<Animator>("Sun");

        // The UI: the score, the tutorial shown once, and the end panel.
        var ui = Make("DalyCanvas").transform;
        controller.scoreField = Label("DalyScore", Make("DalyScoreHUD", ui).transform, "0");
        var tutorial = Add<CanvesBehavior>("Tutorial", ui, false);
        controller.tutorialBehavior = tutorial;
        var tap = tutorial.gameObject.AddComponent<TapToDissepire>();
        Label("TutorialText", tutorial.transform, "Tap to drop the trash into the right bin");
        // The tap first hides the tutorial, then activates the player.
        Button("TutorialTap", tutorial.transform, () => { tap.Disepire(); controller.ActivatePlayer(); });
        var end = Add<CanvesBehavior>("DalyEnd", ui, false);
        controller.andgameBehavior = end;
        controller.andGameScore = Add<TextWithScoreAnimation>("DalyEndScore", end.transform);
        // The double-score button starts inactive.
        controller.doubleScores = Button("DoubleScore", end.transform, controller.WatchVideo, false).gameObject;
        Button("DalyBack", end.transform, () => controller.ResetLevel(true));
    }
}
