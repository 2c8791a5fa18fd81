// A stand-in for the Unity engine: the frame loop, scenes, input, resources and a terminal view.
// Engine is the stand-in's own: the start registers its scenes and prefabs there and drives the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float Step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static bool building;
        internal static string loading;
        internal static readonly List<Object> destroying = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly bool terminal = !Console.IsOutputRedirected;
        static int frames, soundsDrawn;

        public static void Scene(string name, Action build) => scenes[name] = build;

        public static void Prefab(string path, Func<GameObject> build)
        {
            building = true;
            prefabs[path] = build();
            building = false;
        }

        // Starts afresh in the named scene, keeping nothing from before.
        public static void Begin(string name)
        {
            foreach (var o in objects.ToList()) Kill(o);
            destroying.Clear();
            Input.pressed.Clear();
            Input.down.Clear();
            AudioSource.played.Clear();
            Physics2D.touching.Clear();
            quit = false;
            soundsDrawn = 0;
            Load(name);
        }

        // One frame: FixedUpdate, a physics step, Update, then the pending Destroys and LoadLevel.
        public static void Frame()
        {
            Input.NextFrame();
            // Every script gets exactly one FixedUpdate per frame, before Update; Unity runs it
            // zero or more times per frame on its own fixed clock.
            foreach (var script in All<MonoBehaviour>()) Run(script, "FixedUpdate");
            Physics2D.Simulate();
            // No LateUpdate pass follows Update here, unlike Unity.
            foreach (var script in All<MonoBehaviour>()) Run(script, "Update");
            foreach (var o in destroying.ToList()) Kill(o);
            destroying.Clear();
            if (loading != null) Load(loading);
            if (terminal && ++frames % 5 == 0) Draw();
        }

        static void Load(string name)
        {
            loading = null;
            foreach (var o in objects.Where(o => !o.kept).ToList()) Kill(o);
            scene = name;
            scenes[name]();
        }

        static void Kill(Object o)
        {
            o.dead = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (!(o is GameObject go)) return;
            objects.Remove(go);
            foreach (var child in go.transform.children) Kill(child.gameObject);
        }

        internal static IEnumerable<T> All<T>() where T : Component => objects.SelectMany(o => o.components.OfType<T>()).ToList();

        static void Run(MonoBehaviour script, string method)
        {
            if (script == null) return;
            if (!script.started)
            {
                script.started = true;
                Call(script, "Start");
            }
            Call(script, method);
        }

        // Like Unity, finds the message by name, private or not, and logs what it throws.
        internal static void Call(Component script, string method, params object[] args)
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(script, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        // The camera's view, 10 units high and 16:9 wide, as 20 rows of 80 characters.
        static void Draw()
        {
            var rows = Enumerable.Range(0, 20).Select(_ => new char[80]).ToArray();
            foreach (var row in rows) Array.Fill(row, ' ');
            var eye = All<Camera>().FirstOrDefault()?.transform.position ?? new Vector3(0, 0);
            foreach (var r in All<SpriteRenderer>().Where(r => r.sprite != null).OrderByDescending(r => r.transform.position.z))
            {
                var p = r.transform.position;
                var text = r.sprite.name;
                int y = (int)Math.Round((eye.y + 5 - p.y) * 2), x = (int)Math.Round((p.x - eye.x) * 4.5f + 40 - text.Length / 2f);
                for (int i = 0; i < text.Length; i++)
                    if (y >= 0 && y < 20 && x + i >= 0 && x + i < 80) rows[y][x + i] = text[i];
            }
            var animators = All<Animator>().SelectMany(a => a.parameters.Select(kv => kv.Key + "=" + kv.Value));
            var sounds = AudioSource.played.Skip(soundsDrawn).Select(s => "♪" + s);
            soundsDrawn = AudioSource.played.Count;
            Console.Write("\x1b[H\x1b[2J" + string.Join("\n", rows.Select(r => new string(r))) + "\n" +
                string.Join("  ", new[] { scene }.Concat(animators).Concat(sounds)));
        }
    }

    public enum KeyCode { None, Space, F, R, S, W, UpArrow, DownArrow, Return, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        // The stand-in's own: a key pressed now is down in the next frame.
        public static void Press(KeyCode key) => pressed.Add(key);

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>
        /// Same as GetKeyDown: with no key-up from the terminal, a key counts as held only in the
        /// frame after it is pressed, where Unity's GetKey stays true while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => down.Contains(key);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.loading = name;

        public static void Quit() => Engine.quit = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, where Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1280, height = 720;
        public static bool showCursor = true;
    }

    public static class Resources
    {
        // Prefabs the start registered, else a placeholder file under Assets/Resources named after its file.
        public static T Load<T>(string path) where T : Object
        {
            if (Engine.prefabs.TryGetValue(path, out var prefab)) return prefab as T;
            var dir = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0) return null;
            // The asset is an empty object carrying only the file's name, and each call makes a
            // new one, where Unity loads the file's contents.
            var asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }
}
