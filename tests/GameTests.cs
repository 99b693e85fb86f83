using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Each test loads a scene as the example builds it and plays frames with keys and clicks.</summary>
public class GameTests {
    readonly StringWriter output = new StringWriter();

    public GameTests() {
        SceneManager.buildList = Scenes.buildList;
        Console.SetOut(output);
        // The pause test leaves timeScale at 0. If it were not reset, later tests would get a
        // deltaTime of 0 and Engine would skip Physics.
        Time.timeScale = 1;
        Engine.quit = false;
    }

    static void Load(string scene) {
        Engine.Open(scene);
        Step();
    }

    static void Step(int frames = 1, params KeyCode[] keys) {
        for (int i = 0; i < frames; i++) Engine.Step(keys);
    }

    static void Click(string name) => Engine.Step(new KeyCode[0], name);
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    static Vector3 At(string name) => Find(name).transform.position;
    static GameObject Player => Find("Player");
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// This is the first floor in scene order, the one built by Floor(0, -2), since the prefab
    /// floors were removed from the scene.
    /// </summary>
    static GameObject Floor => GameObject.FindGameObjectsWithTag("Floor")[0];

    static GameObject Spawn(int prefab, Vector3 at) =>
        GameObject.Instantiate(Find("Spawner").GetComponent<Spawner>().obj[prefab], at, Quaternion.identity);

    [Fact]
    public void MainMenuButtonsLoadTheirScenesAndCloseQuits() {
        foreach (var (button, scene) in new[] { ("Play", "Game"), ("How", "Help"), ("Score", "Score"), ("Credit", "Credit") }) {
            Load("Main");
            Click(button);
            Assert.Equal(scene, Scene);
        }
        Load("Main");
        Click("Close");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BackReturnsToMain() {
        Load("Help");
        Click("Back");
        Assert.Equal("Main", Scene);
    }

    [Theory]
    [InlineData(KeyCode.RightArrow, KeyCode.A)]
    [InlineData(KeyCode.D, KeyCode.LeftArrow)]
    public void EitherKeyPairMovesThePlayerAndSwapsItsFace(KeyCode right, KeyCode left) {
        Load("Game");
        float x = At("Player").x;
        Step(10, left);
        // 10 frames × 0.02 s × moveSpeed 5 gives 1 unit; the comparison is checked to 3 decimal
        // places.
        Assert.Equal(x - 1, At("Player").x, 3);
        Assert.True(Find("faceLeft").activeSelf);
        Assert.False(Find("faceRight").activeSelf);
        Step(10, right);
        Assert.Equal(x, At("Player").x, 3);
        Assert.True(Find("faceRight").activeSelf);
        Assert.False(Find("faceLeft").activeSelf);
    }

    [Fact]
    public void PauseKeyStopsTheGameAndASecondPressResumes() {
        Load("Game");
        Step(1, KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        var at = At("Player");
        Step(10, KeyCode.RightArrow);
        Assert.Equal(at, At("Player"));
        Step(1, KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FallingOntoAFloorBouncesWithJumpPowerInsideTheView() {
        Load("Game");
        // Putting the player at the floor's centre makes their boxes overlap, and the floor is a
        // trigger, so OnTriggerEnter2D runs on this frame.
        Player.transform.position = Floor.transform.position;
        Step();
        Assert.Equal(Player.GetComponent<Hop>().jumpPower, Player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Contains("sound: HopSound", output.ToString());
        Player.transform.position = new Vector3(-100, 0, 0);
        Step();
        Assert.Equal(0, Camera.main.WorldToViewportPoint(At("Player")).x, 3);
    }

    [Fact]
    public void FallingPastTheBottomRespawnsOnTheLowestFloorAndCostsALife() {
        Load("Game");
        float lowest = GameObject.FindGameObjectsWithTag("Floor").Min(f => f.transform.position.y);
        Player.transform.position = new Vector3(0, -6, 0);
        Step();
        // The lowest floor is at -3.5, and adding half the floor's 0.5 height gives -3.25.
        Assert.Equal(lowest + 0.25f, At("Player").y, 3);
        Assert.Equal(2, Score.lives);
        Assert.Contains("sound: Player", output.ToString());
    }

    [Theory]
    [InlineData(0, 25)]
    [InlineData(1, 50)]
    [InlineData(2, 100)]
    public void ACaughtBugScoresByColourWithTheCatchSoundAndAMissedOneCostsDouble(int prefab, int points) {
        Load("Game");
        Spawn(prefab, At("Player"));
        Step();
        Assert.Equal(points, Score.score);
        Assert.Contains("sound: Player", output.ToString());
        // With the camera at y = 0 and a half-height of 5, y = -5.1 is just below the view, so the
        // bug counts as missed. Going from +points to -points means the miss took 2 × points.
        Spawn(prefab, new Vector3(-6, -5.1f, 0));
        Step();
        Assert.Equal(-points, Score.score);
    }

    [Fact]
    public void HudShowsScoreAndLivesAndNoLivesLoadsGameOver() {
        Load("Game");
        Score.score = 125;
        Step();
        Assert.Equal("Score: 125", Find("ScoreText").GetComponent<Text>().text);
        Assert.Equal("lives: 3", Find("LivesText").GetComponent<Text>().text);
        Score.lives = 0;
        Step();
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void SpawnerPutsInACopyAtOnceAndAnotherAfterTwoToFourSeconds() {
        // Open is called without a step, so the first frame of Run is the one where Start runs.
        // The built snapshot lets only objects spawned after that count.
        Engine.Open("Game");
        var built = Engine.objects.ToList();
        var spawned = new HashSet<GameObject>();
        void Run(int frames) {
            for (int i = 0; i < frames; i++) {
                Step();
                spawned.UnionWith(Engine.objects.Except(built));
            }
        }
        Run(1);
        Assert.Single(spawned);
        // The total is now 96 frames, or 1.92 s, which is still before the earliest 2 s delay. The
        // next call brings it to 206 frames, or 4.12 s, past the latest delay of 4 s.
        Run(95);
        Assert.Single(spawned);
        Run(110);
        Assert.True(spawned.Count >= 2);
    }

    [Fact]
    public void PlatformsAndBugsFallAndAPlatformBelowTheScreenIsRemoved() {
        Load("Game");
        var floor = Floor;
        var bug = Spawn(0, new Vector3(-6, 3, 0));
        float floorY = floor.transform.position.y;
        Step(10);
        // A fall of 0.4 over 10 frames of 0.02 s is a speed of 2 units per second, for the floor
        // and the bug alike.
        Assert.Equal(floorY - 0.4f, floor.transform.position.y, 3);
        Assert.Equal(3 - 0.4f, bug.transform.position.y, 3);
        // This is below the bottom edge of the view, which is at y = -5.
        floor.transform.position = new Vector3(0, -5.2f, 0);
        Step();
        Assert.DoesNotContain(floor, Engine.objects);
    }

    [Fact]
    public void TheBirdSwingsAndFacesTheWayItMoves() {
        Load("Main");
        float x = At("Bird").x;
        Step(10);
        Assert.True(At("Bird").x > x);
        Assert.True(Find("faceRight").activeSelf);
        Assert.False(Find("faceLeft").activeSelf);
        Step(25);
        Assert.True(Find("faceLeft").activeSelf);
        Assert.False(Find("faceRight").activeSelf);
    }

    [Fact]
    public void MuteFlipsItsSourcesSoNoSoundPlays() {
        Load("Game");
        Click("Mute");
        Assert.True(Find("HopSound").GetComponent<AudioSource>().mute);
        Player.transform.position = new Vector3(0, -6, 0);
        Step();
        Assert.DoesNotContain("sound:", output.ToString());
        Click("Mute");
        Assert.False(Player.GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void HudTextsAndButtonsArePlacedOnTheScreen() {
        Load("Game");
        Assert.Equal(100, At("ScoreText").x);
        Assert.Equal(650, At("LivesText").x);
        var mute = Camera.main.WorldToViewportPoint(At("Mute"));
        Assert.Equal(0.9f, mute.x, 3);
        Assert.Equal(0.9f, mute.y, 3);
    }

    [Fact]
    public void EveryNewLifeNumberCatchesGivesALifeThatPreventsGameOver() {
        Load("Game");
        Score.lives = 0;
        // Setting the collected count to the threshold means the next frame grants the extra life
        // and resets the count to 0.
        Score.numberCollected = Player.GetComponent<Score>().newLifeNumber;
        Step();
        Assert.Equal(1, Score.lives);
        Assert.Equal(0, Score.numberCollected);
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void SolidContactWithABugScores() {
        Load("Game");
        // With isTrigger off, the contact goes through OnCollisionEnter2D instead of the trigger
        // path.
        Spawn(2, At("Player")).GetComponent<Collider2D>().isTrigger = false;
        Step();
        Assert.Equal(100, Score.score);
        Assert.Equal(1, Score.numberCollected);
    }

    [Fact]
    public void PauseKeyDoesNothingWithoutCanPause() {
        Load("Game");
        Player.GetComponent<Controls>().canPause = false;
        Step(1, KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheTopEdgeStopsRisingAndARisingPlayerPassesThroughAFloor() {
        Load("Game");
        var body = Player.GetComponent<Rigidbody2D>();
        Player.transform.position = new Vector3(0, 100, 0);
        body.velocity = new Vector2(0, 5);
        Step();
        // y = 5 is the top of the view: the camera is at 0 and its half-height is 5.
        Assert.Equal(5, At("Player").y, 3);
        Assert.Equal(0, body.velocity.y);
        Player.transform.position = Floor.transform.position;
        body.velocity = new Vector2(0, 3);
        Step();
        // One frame of gravity takes off 9.81 × 0.02 = 0.196, which leaves 2.804. The velocity was
        // not reset to jumpPower, so the player did not bounce.
        Assert.True(body.velocity.y < 3);
        Assert.DoesNotContain("sound: HopSound", output.ToString());
    }
}
