// The start: it does the Unity editor's part, building the scenes "menu", "HowToPlay" and "Level" and the prefabs
// out of the scripts in Assets, registers them with the stand-in engine, and runs the frames in a terminal.
using System;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Game
{
    public static void Main()
    {
        // Setup has to come first: Begin runs the scene builder registered under "menu", and the
        // Level scene loads platform prefabs that only Setup registers.
        Setup();
        Engine.Begin("menu");
        while (!Engine.quit)
        {
            // Every key read since the last frame goes to Input before the frame runs; keys are
            // matched to KeyCode by name, so ConsoleKey.F becomes KeyCode.F, and any key with no
            // KeyCode of the same name becomes KeyCode.None.
            while (Console.KeyAvailable)
                Input.Press(Console.ReadKey(true).Key switch
                {
                    ConsoleKey.Spacebar => KeyCode.Space,
                    ConsoleKey.Enter => KeyCode.Return,
                    var key => Enum.TryParse(key.ToString(), out KeyCode code) ? code : KeyCode.None
                });
            Engine.Frame();
            // 20 ms between frames matches the 0.02 s that physics assumes per step, so the game
            // runs near real time, a little slower by each frame's own work.
            Thread.Sleep(20);
        }
        // The view is written with no closing newline, so this puts the prompt on a line of its
        // own after quitting.
        Console.WriteLine();
    }

    public static void Setup()
    {
        Engine.Scene("menu", () =>
        {
            MainCamera();
            // A Blank sprite's name is the text the terminal view prints at the object's position.
            var menu = Show(new GameObject("Menu"), Blank("MENU: 0 Play / 1 How to play / 2 Quit"));
            menu.AddComponent<Animator>();
            menu.AddComponent<Menu>();
            new GameObject("AudioSpawner").AddComponent<AudioSpawner>();
        });
        Engine.Scene("HowToPlay", () =>
        {
            // Unlike the cameras built by MainCamera, this one gets no CameraAspectRatio.
            new GameObject("Main Camera").AddComponent<Camera>();
            Show(new GameObject("HowToPlay"), Blank("HOW TO PLAY: Space jumps, twice in the air; F swaps colour; R restarts"))
                .AddComponent<HowToPlay>();
        });
        Engine.Scene("Level", () =>
        {
            new GameObject("Controller").AddComponent<Controller>();
            MainCamera().AddComponent<CameraPos>();
            // The first platform: PlatformPos raises it by 7.6 to y -1.
            Object.Instantiate(Resources.Load<GameObject>("Prefabs/PlatformBlack/4"), new Vector3(6, -8.6f, 3), Quaternion.identity);
            var player = Show(new GameObject("Player"), Resources.Load<Sprite>("Sprites/PlayerWhite"));
            player.transform.position = new Vector3(0, 0);
            // Scene objects are live while their scene is built, so each AddComponent here runs
            // that script's Awake at once; any Awake in Player runs before the Rigidbody2D and
            // collider below exist.
            player.AddComponent<Player>();
            player.AddComponent<Rigidbody2D>();
            // With no isTrigger the player's box is solid, so Physics2D stops it against the
            // platforms' solid boxes.
            player.AddComponent<PolygonCollider2D>().size = new Vector2(0.8f, 1);
            new GameObject("PlatformSpawner").AddComponent<PlatformSpawner>();
            new GameObject("DeathSpikeSpawner").AddComponent<DeathSpikeSpawner>();
            var score = new GameObject("ScoreBox");
            score.AddComponent<ScoreBox>();
            Digit<OnesDigit>(score, 0);
            Digit<TensDigit>(score, 1);
            Digit<ScoreDigit>(score, 2);
            Digit<ThousandsDigit>(score, 3);
            Digit<TenThousandsDigit>(score, 4);
            Digit<HundredThousandsDigit>(score, 5);
            Digit<MillionsDigit>(score, 6);
        });

        // Prefab builders run once, here, with Engine.building set, so these objects never join
        // the scene and never update; they are only templates that Instantiate copies.
        Engine.Prefab("Prefabs/AudioPlayer", () =>
        {
            var player = new GameObject("AudioPlayer") { tag = "AudioPlayer" };
            player.AddComponent<AudioPlayer>();
            return player;
        });
        Engine.Prefab("Prefabs/GameOver", () =>
        {
            var menu = Show(new GameObject("GameOver"), Blank("GAME OVER: 0 Play again / 1 Quit"));
            menu.AddComponent<Animator>();
            menu.AddComponent<GameOver>();
            return menu;
        });
        Engine.Prefab("Prefabs/DeathSpike", () =>
        {
            var spike = Show(new GameObject("DeathSpike") { tag = "Death" }, Blank("(X)"));
            spike.AddComponent<DeathSpike>();
            Box(spike, 0.8f, 0.8f, 0, true);
            spike.AddComponent<ObjectDespawn>();
            return spike;
        });
        // Each lambda is called at once inside Prefab, so it reads n while n still holds this
        // pass's value.
        for (int n = 1; n <= 4; n++)
        {
            Engine.Prefab("Prefabs/PlatformBlack/" + n, () => Platform("Black", '#', n));
            Engine.Prefab("Prefabs/PlatformWhite/" + n, () => Platform("White", '=', n));
        }
    }

    // A platform n: a root with the trigger box over the platform and the room above it,
    // the solid box that drops away, and the trigger box over its top.
    static GameObject Platform(string colour, char look, int n)
    {
        // n = 1 gives 6 units, n = 4 gives 12.
        float width = 4 + 2 * n;
        var root = new GameObject("Platform" + colour) { tag = "Platform" + colour };
        root.AddComponent<PlatformPos>();
        root.AddComponent<PlatformTrigger>();
        // A trigger 8 high, centred 2 above the root, spans y -2 to 6 around the platform.
        Box(root, width, 8, 2, true);
        root.AddComponent<ObjectDespawn>();
        // 4.5 characters per unit is the view's horizontal scale, so the text spans the box: n = 1
        // gives 6 × 4.5 = 27 characters.
        var solid = Show(Child(root, "Collider", 0), Blank(new string(look, (int)(width * 4.5f))));
        solid.AddComponent<PlatformCollider>();
        // The solid box spans y -0.5 to 0.5 about the root; as a child at local x 0 it moves with
        // the root.
        Box(solid, width, 1, 0, false);
        var top = Child(root, "Return", 0);
        top.AddComponent<PlatformReturn>();
        // Offset 1 puts this trigger from y 0.5 to 1.5, resting on the solid box's top edge.
        Box(top, width, 1, 1, true);
        return root;
    }

    // A score digit, right to left one character apart, just inside the top of the camera's view.
    static void Digit<T>(GameObject score, int place) where T : MonoBehaviour, new()
    {
        // One view column is 1/4.5 unit, so place 3 sits at x -0.667, three columns left of the
        // ones digit at x 0.
        Show(Child(score, typeof(T).Name, -place / 4.5f, -0.6f), Resources.Load<Sprite>("Sprites/Score/0")).AddComponent<T>();
    }

    static GameObject MainCamera()
    {
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraAspectRatio>();
        return camera;
    }

    static GameObject Child(GameObject parent, string name, float x, float y = 0)
    {
        var child = new GameObject(name);
        // The parent is set before localPosition because the parent setter keeps the world
        // position by rewriting localPosition; set the other way round, the offset would be lost.
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y);
        return child;
    }

    static GameObject Show(GameObject owner, Sprite sprite)
    {
        owner.AddComponent<SpriteRenderer>().sprite = sprite;
        return owner;
    }

    /// <summary>
    /// A sprite with no image, only a name, which the view prints as text.
    /// </summary>
    static Sprite Blank(string name) => new Sprite { name = name };

    static void Box(GameObject owner, float width, float height, float y, bool trigger)
    {
        var box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        // The offset lifts the box's centre y units above the owner's position; x stays centred.
        box.offset = new Vector2(0, y);
        box.isTrigger = trigger;
    }
}
