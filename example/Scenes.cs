// Builds, in code, the scenes that the scripts load, with the objects, tags and field values that
// the scripts read: the part that Unity's scene files would play.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// The order of this array is the build index that SceneManager.LoadScene(int) reads, and
    /// Engine.Open finds a scene by matching these names. The last four scenes share BackScene, so
    /// they differ only in their name.
    /// </summary>
    public static readonly (string name, Action build)[] buildList = {
        ("Main", MainMenu), ("Game", Game), ("Score", BackScene), ("Help", BackScene), ("Credit", BackScene), ("GameOver", BackScene)
    };

    /// <summary>
    /// The GameObject constructor already adds the new object to Engine.objects. The parent is set
    /// only when one is given, because the Transform.parent setter dereferences the value it is
    /// given.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, Transform parent = null) {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        if (parent != null) o.transform.parent = parent;
        return o;
    }

    static void View() => Make("Main Camera").AddComponent<Camera>();

    static GameObject Button(string name, string tag = "Untagged", float y = 0) {
        var button = Make(name, tag, 0, y);
        button.AddComponent<Collider2D>();
        return button;
    }

    static void MainMenu() {
        View();
        string[] buttons = { "Play", "How", "Score", "Credit", "Close" };
        for (int i = 0; i < buttons.Length; i++)
            Button(buttons[i], "Button_" + buttons[i], 2 - 1.2f * i).AddComponent<MenuSelection>();
        var bird = Make("Bird", x: -5, y: 3.5f).AddComponent<sinMove>();
        bird.faceRight = Make("faceRight", parent: bird.transform);
        bird.faceLeft = Make("faceLeft", parent: bird.transform);
    }

    static void Game() {
        View();
        var player = Make("Player", "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<AudioSource>();
        var controls = player.AddComponent<Controls>();
        controls.leftPrimary = KeyCode.LeftArrow;
        controls.leftSecondary = KeyCode.A;
        controls.rightPrimary = KeyCode.RightArrow;
        controls.rightSecondary = KeyCode.D;
        controls.pauseKey = KeyCode.Escape;
        controls.canPause = true;
        controls.moveSpeed = 5;
        controls.faceRight = Make("faceRight", parent: player.transform);
        controls.faceLeft = Make("faceLeft", parent: player.transform);
        // Only the right face shows at the start; Controls swaps which face is active when the
        // direction changes.
        controls.faceLeft.SetActive(false);
        player.AddComponent<Hop>().jumpPower = 8;
        player.AddComponent<Pickup>();
        var score = player.AddComponent<Score>();
        score.scoreBoard = Hud("ScoreText", false);
        score.livesBoard = Hud("LivesText", true);
        var hopSound = Make("HopSound", parent: player.transform);
        hopSound.AddComponent<AudioSource>();
        hopSound.AddComponent<HopSoundControl>();
        // There are three floors, at heights -2, -3.5 and -1, so the lowest one sits at -3.5.
        Floor(0, -2);
        Floor(-4, -3.5f);
        Floor(4, -1);
        // The prefabs are built with Make, so they join the scene. The next line removes them,
        // which means they never run, fall or collide until Spawner copies them. Their indices are
        // 0 to 2 for the green, yellow and red bugs and 3 to 4 for the two floors.
        GameObject[] prefabs = { Bug("Bug_Green"), Bug("Bug_Yellow"), Bug("Bug_Red"), Floor(0, 0), Floor(0, 0) };
        Engine.objects.RemoveAll(o => Array.IndexOf(prefabs, o) >= 0);
        Make("Spawner", y: 5).AddComponent<Spawner>().obj = prefabs;
        var mute = Button("Mute");
        mute.AddComponent<MuteBehaivior>().obj = new[] { player, hopSound };
        mute.AddComponent<buttonPlace>();
    }

    static Text Hud(string name, bool right) {
        var hud = Make(name);
        hud.AddComponent<TextPlacement>().right = right;
        return hud.AddComponent<Text>();
    }

    static GameObject Floor(float x, float y) {
        var floor = Make("Platform", "Floor", x, y);
        var box = floor.AddComponent<Collider2D>();
        box.isTrigger = true;
        // The floor box is 2 wide and 0.5 tall. Against the player's default 1 by 1 box, Overlap
        // is true while |dx| < 1.5 and |dy| < 0.75.
        box.size = new Vector2(2, 0.5f);
        floor.AddComponent<Platform>();
        floor.AddComponent<VerticalMovement>().notSin = true;
        return floor;
    }

    static GameObject Bug(string tag) {
        var bug = Make(tag, tag);
        // Because the bug is a trigger, a contact with the player goes through OnTriggerEnter2D
        // and OnTriggerStay2D rather than OnCollisionEnter2D.
        bug.AddComponent<Collider2D>().isTrigger = true;
        bug.AddComponent<Bugs>();
        bug.AddComponent<VerticalMovement>();
        return bug;
    }

    static void BackScene() {
        View();
        var back = Button("Back", "Button_Back");
        back.AddComponent<HelpMenu>();
        back.AddComponent<buttonPlace>();
    }
}
