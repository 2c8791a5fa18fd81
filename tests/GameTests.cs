/*
 * Drives the game through its scenes by loading them, running frames and pressing keys, then
 * checks menus, music, running, jumping, colour swaps, spawning, scoring, game over and the camera
 * rect. Play runs Game.Setup, loads a scene and runs one frame. Frames and Press then move time
 * forward, and Press always costs exactly one frame, so the effect of a key is checked in the
 * frame right after it. Engine.scene, Engine.objects, AudioSource.played and Screen are static and
 * read across scene changes, so the letterbox test puts the screen size back when it finishes.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Each test builds the start's real scenes, runs frames through the stand-in engine and presses keys as the terminal does.
public class GameTests
{
    static void Play(string scene)
    {
        Game.Setup();
        // Setup comes before Begin, and the single frame after loading means objects looked up by
        // name already exist before a test reads them.
        Engine.Begin(scene);
        Engine.Frame();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>
    /// The key is queued and then one frame runs, so each call to Press advances time by exactly
    /// one frame.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.Press(key);
        Engine.Frame();
    }

    /// <summary>
    /// GameObject.Find returns null for a missing name, as the Assert.Null checks below rely on, so
    /// this throws instead of returning null.
    /// </summary>
    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    static Player Landed()
    {
        Play("Level");
        // Ten frames give the player time to fall onto the starting platform; the running test
        // checks that its vertical speed is 0 and its y is near 0 after this.
        Frames(10);
        return Find<Player>("Player");
    }

    [Fact]
    public void MenuChoosesWithinItsThreeEntriesAndEnterGoesThere()
    {
        Play("menu");
        var menu = Find<Menu>("Menu");
        // The entries run from 0 to 2. W at 0 stays at 0, S goes to 1, DownArrow goes to 2, and S
        // at 2 stays at 2. Only the two presses that moved the selection count toward the Select
        // sounds. UpArrow then goes back to 1, which opens HowToPlay.
        Press(KeyCode.W);
        Press(KeyCode.S);
        Press(KeyCode.DownArrow);
        Press(KeyCode.S);
        Assert.Equal(2, menu.GetComponent<Animator>().GetInteger("AnimState"));
        Assert.Equal(2, AudioSource.played.Count(s => s == "Select"));
        Press(KeyCode.UpArrow);
        Press(KeyCode.Return);
        Assert.Equal("HowToPlay", Engine.scene);

        Play("menu");
        // Return on entry 0 starts the level, and two S presses reach entry 2, which quits.
        Press(KeyCode.Return);
        Assert.Equal("Level", Engine.scene);

        Play("menu");
        Press(KeyCode.S);
        Press(KeyCode.S);
        Press(KeyCode.Return);
        Assert.True(Engine.quit);
    }

    [Theory]
    [InlineData(KeyCode.Escape)]
    [InlineData(KeyCode.Return)]
    public void HowToPlayReturnsToTheMenu(KeyCode key)
    {
        Play("HowToPlay");
        // Two idle frames show the page stays open until a key is pressed.
        Frames(2);
        Assert.Equal("HowToPlay", Engine.scene);
        Press(key);
        Assert.Equal("menu", Engine.scene);
    }

    [Fact]
    public void TheSoundtrackStartsOnceAndOutlivesEachScene()
    {
        Play("menu");
        Frames(2);
        var music = GameObject.FindGameObjectWithTag("AudioPlayer");
        var source = music.GetComponent<AudioSource>();
        Assert.True(source.loop);
        Assert.Equal("Soundtrack", source.clip.name);
        // S and Return open HowToPlay, then Escape comes back to the menu. Afterwards there is
        // still one tagged player, it is the same object, and Soundtrack has been played once.
        Press(KeyCode.S);
        Press(KeyCode.Return);
        Press(KeyCode.Escape);
        Frames(3);
        Assert.Equal("menu", Engine.scene);
        Assert.Same(music, Engine.objects.Single(o => o.tag == "AudioPlayer"));
        Assert.Equal(1, AudioSource.played.Count(s => s == "Soundtrack"));
    }

    [Fact]
    public void ThePlayerLandsAndRunsRightWithTheCameraAhead()
    {
        var player = Landed();
        Assert.Equal(0, player.rigidbody2D.velocity.y);
        Assert.Equal(0, player.transform.position.y, 0.01);
        Frames(40);
        Assert.True(player.Moving);
        Assert.True(player.rigidbody2D.velocity.x > 3);
        // The camera sits 2 units ahead of the player, within 0.2.
        Assert.Equal(player.transform.position.x + 2, Find<Transform>("Main Camera").position.x, 0.2);
    }

    [Fact]
    public void SpaceJumpsThenJumpsAgainInTheAirButNotAThirdTime()
    {
        var player = Landed();
        // Frames(1) gives the added Jump component a frame to start before Space is pressed.
        player.gameObject.AddComponent<Jump>();
        Frames(1);
        Press(KeyCode.Space);
        Assert.Equal(8.84f, player.rigidbody2D.velocity.y);
        Frames(3);
        Press(KeyCode.Space);
        Assert.Equal(10.8f, player.rigidbody2D.velocity.y);
        Press(KeyCode.Space);
        // A third press does not set the speed again, so gravity has already taken it below the
        // second jump's 10.8.
        Assert.True(player.rigidbody2D.velocity.y < 10.8f);
        Assert.Equal(4, AudioSource.played.Count(s => s == "Jump"));
    }

    [Fact]
    public void FSwapsThePlayerBetweenWhiteAndBlack()
    {
        var player = Landed();
        var sprite = player.GetComponent<SpriteRenderer>();
        Press(KeyCode.F);
        Assert.True(player.PlayerState);
        Assert.Equal("PlayerBlack", sprite.sprite.name);
        Press(KeyCode.F);
        Assert.False(player.PlayerState);
        Assert.Equal("PlayerWhite", sprite.sprite.name);
    }

    [Fact]
    public void LevelsRiseAndPlatformsAppearAheadOfAMovingPlayer()
    {
        var player = Landed();
        var controller = Find<Controller>("Controller");
        var spawner = Find<PlatformSpawner>("PlatformSpawner");
        Assert.Equal(0, spawner.Timer);
        // LevelTimer is set close enough to its end that one frame completes it, which raises
        // levelstate to 2 and resets the timer to 0.
        controller.LevelTimer = 0.048f;
        Frames(1);
        Assert.Equal(2, controller.levelstate);
        Assert.Equal(0, controller.LevelTimer);
        // The loop waits at most 200 frames for the spawner to create a platform.
        for (int i = 0; i < 200 && spawner.Platform == null; i++) Engine.Frame();
        var platform = spawner.Platform.transform.position;
        Assert.Equal(player.transform.position.x + 16, platform.x, 0.5);
        // The platform's y matches one of PlatformSpawnPos minus 7.6.
        Assert.Contains(spawner.PlatformSpawnPos, y => Math.Abs(y + 7.6f - platform.y) < 0.001f);
    }

    [Fact]
    public void APlatformDropsUnderARunnerOfItsColourAndReturnsOnceItIsOffItsTop()
    {
        var player = Landed();
        var platform = GameObject.FindGameObjectWithTag("PlatformBlack").GetComponentsInChildren<PlatformCollider>()[0].transform;
        float up = platform.position.y, depth = platform.position.z;
        Frames(5);
        Assert.Equal(0, player.rigidbody2D.velocity.y);
        // Turning black drops the black platform under the player by 20 units within two frames,
        // and its z stays the same.
        Press(KeyCode.F);
        Frames(2);
        Assert.Equal(up - 20, platform.position.y, 0.001);
        Assert.Equal(depth, platform.position.z);
        // After swapping back the platform is still down after one frame, and it is back at its
        // first height within 30 frames.
        Press(KeyCode.F);
        Frames(1);
        Assert.Equal(up - 20, platform.position.y, 0.001);
        Frames(30);
        Assert.Equal(up, platform.position.y, 0.001);
        Assert.Equal(depth, platform.position.z);
    }

    [Fact]
    public void ASpikeAheadThrowsThePlayerUpAndTakesItsCollider()
    {
        var player = Landed();
        // Setting levelstate to 59 brings up a spike within at most 50 frames.
        Find<Controller>("Controller").levelstate = 59;
        var spawner = Find<DeathSpikeSpawner>("DeathSpikeSpawner");
        for (int i = 0; i < 50 && spawner.DeathSpike == null; i++) Engine.Frame();
        var spike = spawner.DeathSpike.transform;
        Assert.Equal(player.transform.position.x + 16, spike.position.x, 0.5);
        // Putting the spike on the player sets its vertical speed to 14 and removes its collider
        // in one frame.
        spike.position = player.transform.position;
        Frames(1);
        Assert.Equal(14, player.rigidbody2D.velocity.y);
        Assert.Null(player.GetComponent<PolygonCollider2D>());
    }

    [Fact]
    public void APlatformFarBehindThePlayerIsDestroyed()
    {
        var player = Landed();
        var platform = GameObject.FindGameObjectWithTag("PlatformBlack");
        // The platform survives with the player 13.9 units past it and is gone at 14.5, so the
        // cutoff lies between those two distances.
        player.transform.position = new Vector3(platform.transform.position.x + 13.9f, 0);
        Frames(1);
        Assert.True(platform != null);
        player.transform.position = new Vector3(platform.transform.position.x + 14.5f, 0);
        Frames(1);
        Assert.True(platform == null);
    }

    [Fact]
    public void TheScoreCountsCarriesAndStopsWithThePlayer()
    {
        var player = Landed();
        var ones = Find<OnesDigit>("OnesDigit");
        // Fifty frames of running score 1, and the digit sprite shows it.
        Frames(50);
        Assert.Equal(1, ones.Score);
        Assert.Equal("1", ones.GetComponent<SpriteRenderer>().sprite.name);
        // From 9 the ones digit wraps to 0 within 56 frames and carries 1 into the tens digit.
        // After the player is destroyed, 120 more frames add nothing.
        ones.Score = 9;
        Frames(56);
        Assert.Equal(0, ones.Score);
        Assert.Equal("1", Find<SpriteRenderer>("TensDigit").sprite.name);
        Object.Destroy(player.gameObject);
        Frames(120);
        Assert.Equal(0, ones.Score);
    }

    static void FallOff()
    {
        // Moving the player to y -7 puts it below the platforms, and three frames let the run end.
        Find<Transform>("Player").position = new Vector3(3, -7);
        Frames(3);
    }

    [Fact]
    public void FallingOffEndsTheRunWithTheGameOverMenuAtTheCamera()
    {
        Landed();
        FallOff();
        Assert.Null(GameObject.Find("Player"));
        Assert.Null(GameObject.Find("PlatformSpawner"));
        Assert.Null(GameObject.Find("DeathSpikeSpawner"));
        Assert.Equal(Find<Transform>("Main Camera").position.x, Find<Transform>("GameOver").position.x, 0.1);
    }

    [Fact]
    public void TheGameOverMenuAndRStartANewRun()
    {
        Landed();
        FallOff();
        var menu = Find<Animator>("GameOver");
        // On the game over menu S moves to entry 1 and W back to 0. Return on entry 0 spawns a new
        // player, and R replaces that player with yet another one.
        Press(KeyCode.S);
        Assert.Equal(1, menu.GetInteger("AnimState"));
        Press(KeyCode.W);
        Assert.Equal(0, menu.GetInteger("AnimState"));
        Press(KeyCode.Return);
        var player = GameObject.Find("Player");
        Assert.NotNull(player);
        Press(KeyCode.R);
        Assert.True(player == null);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void TheCameraIsLetterboxedToSixteenByNine()
    {
        try
        {
            (Screen.width, Screen.height) = (2560, 1080);
            Play("menu");
            var rect = Find<Camera>("Main Camera").rect;
            Assert.Equal((0.125f, 0.75f, 1f), (rect.x, rect.width, rect.height));
            (Screen.width, Screen.height) = (1280, 1024);
            Play("menu");
            rect = Find<Camera>("Main Camera").rect;
            Assert.Equal((0.1484375f, 0.703125f), (rect.y, rect.height));
        }
        finally
        {
            (Screen.width, Screen.height) = (1280, 720);
        }
    }
}
