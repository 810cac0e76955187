/*
 * Runs the game's scripts from text commands without Unity. Start installs Build as the engine's
 * scene builder, loads scene 0 and runs one frame. Do then turns each command into frames, input
 * state, a reflective call on a script, or printed state. Build creates each scene's objects by
 * build index and wires the fields the scripts need, then Fill gives every still-null public field
 * a placeholder object. Click, Touch and Get find their targets only among active objects in
 * Engine.objects, so they see what the current scene built and has not destroyed or hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds each scene's objects in code, runs frames at 50 a second of game
/// time, and turns a player's commands into what Unity would call.
/// </summary>
public static class Host
{
    /// <summary>
    /// One frame of game time in seconds, equal to the engine's fixed step, so at time scale 1 each
    /// frame runs exactly one FixedUpdate. "run 1" plays 1 / 0.02 = 50 frames.
    /// </summary>
    public const float Frame = 0.02f;

    public static void Start()
    {
        // Set before loading because Engine.Load creates objects only through this builder;
        // without it scene 0 would stay empty.
        Engine.sceneBuilder = Build;
        Engine.quit = false;
        Engine.Load(0);
        // The frame after a load runs the new scripts' Awake and Start before their first Update,
        // so later commands meet started scripts.
        Engine.Frame(Frame);
    }

    public static void Do(string line)
    {
        // Runs of spaces count as one separator, and a blank line yields no words and is ignored.
        // A missing argument or a bad number throws, and Program prints the message and reads on.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            // Loads at once rather than through Application.LoadLevel, then plays one frame so the
            // new scene starts.
            case "load": Engine.Load(int.Parse(w[1])); Engine.Frame(Frame); break;
            // An optional third word is passed as a single float argument. No frame follows, so a
            // load requested with Application.LoadLevel waits for the next frame.
            case "click": Click(w[1], w.Length > 2 ? new object[] { float.Parse(w[2]) } : null); break;
            // Plays the rounded number of frames, for example "run 0.1" gives 5. The loop stops
            // early once quit is set, for instance by Application.Quit.
            case "run": for (int i = 0; i < Math.Round(float.Parse(w[1]) / Frame) && !Engine.quit; i++) Engine.Frame(Frame); break;
            // "touch" sends OnTriggerEnter and "leave" sends OnTriggerExit.
            case "touch": case "leave": Touch(w[1], w[0] == "touch"); break;
            // Only the x tilt is set, and it stays until the next tilt.
            case "tilt": Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0); break;
            // KeyCode names are parsed case-sensitively, and a held key stays down until
            // "release".
            case "hold": Input.held.Add(Enum.Parse<KeyCode>(w[1])); break;
            case "release": Input.held.Remove(Enum.Parse<KeyCode>(w[1])); break;
            // The engine clears pressed keys at the end of the frame, so GetKeyDown reports the
            // key during this one frame only.
            case "press": Input.pressed.Add(Enum.Parse<KeyCode>(w[1])); Engine.Frame(Frame); break;
            // Takes controller, axis and value, for example "stick Joystick Horizontal 1"; the
            // value persists until set again.
            case "stick": TouchControlsKit.InputManager.SetAxis(w[1], w[2], float.Parse(w[3])); break;
            case "get": Console.WriteLine(Get(w[1])); break;
            case "show": Show(); break;
            // Program's loop checks this flag before reading the next line.
            case "quit": Engine.quit = true; break;
            default: Console.WriteLine("Unknown command: " + w[0]); break;
        }
    }

    /// <summary>
    /// An object whose parent chain holds an inactive object is left out, even if it is active
    /// itself.
    /// </summary>
    static IEnumerable<GameObject> Active() => Engine.objects.Where(o => o.activeInHierarchy);

    /// <summary>
    /// Matches the class name without namespace, in creation order. Disabled Behaviours are
    /// skipped, but components that are not Behaviours, such as colliders, always qualify.
    /// </summary>
    static Component First(string className) =>
        Active().SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == className && (!(c is Behaviour b) || b.enabled))
        ?? throw new InvalidOperationException("No active " + className);

    static void Click(string target, object[] args)
    {
        // The target has the form Class.Method. GetMethod finds public methods only and throws on
        // overloaded names.
        string[] p = target.Split('.');
        Component c = First(p[0]);
        // DoNotWrapExceptions lets a script's own exception reach the command loop with its
        // message, instead of inside a TargetInvocationException.
        c.GetType().GetMethod(p[1]).Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    static void Touch(string name, bool enter)
    {
        // Only the first Collider on the object is checked.
        bool Solid(GameObject o) => o.GetComponent<Collider>() is Collider c && c.enabled;
        // In scene 3 every Player-tagged character starts inactive, so this throws until a script
        // activates one.
        GameObject player = Active().First(o => o.tag == "Player" && Solid(o));
        // Matches the tag, or the name with "(Clone)" removed, so "coins" finds an instantiated
        // "coins(Clone)". Objects are appended on creation, so LastOrDefault picks the newest
        // match.
        GameObject other = Active().LastOrDefault(o => Solid(o) && (o.tag == name || o.name.Replace("(Clone)", "") == name))
            ?? throw new InvalidOperationException("Nothing to touch named " + name);
        Engine.Meet(player, other, enter);
    }

    public static object Get(string target)
    {
        string[] p = target.Split('.');
        // Searches the assembly holding MainMenu by simple type name and throws if none matches.
        Type type = typeof(MainMenu).Assembly.GetTypes().First(t => t.Name == p[0]);
        // Includes private and static members and takes the first match; an unknown name leaves
        // the array empty and indexing it throws.
        MemberInfo m = type.GetMember(p[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)[0];
        // Anything that is not a field is read as a property.
        bool isStatic = m is FieldInfo f ? f.IsStatic : ((PropertyInfo)m).GetMethod.IsStatic;
        // A static member needs no instance; an instance member is read from the first active,
        // enabled component of that class.
        object owner = isStatic ? null : First(p[0]);
        return m is FieldInfo field ? field.GetValue(owner) : ((PropertyInfo)m).GetValue(owner);
    }

    static void Show()
    {
        Console.WriteLine($"scene {Application.loadedLevel}, time scale {Time.timeScale}");
        // Prints each active Text, then active object names in creation order, then the
        // PlayerPrefs keys in sorted order.
        foreach (Text t in Active().Select(o => o.GetComponent<Text>()).Where(t => t != null))
            Console.WriteLine($"text {t.gameObject.name}: {t.text}");
        Console.WriteLine("active: " + string.Join(", ", Active().Select(o => o.name)));
        foreach (var kv in PlayerPrefs.values) Console.WriteLine($"{kv.Key}={kv.Value}");
    }

    // ---- Scenes, by build index ----

    static GameObject Obj(string name, string tag, params Type[] components)
    {
        // The GameObject constructor already registers the object in Engine.objects; components
        // are added after its Transform, in the order given.
        var go = new GameObject(name) { tag = tag };
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// For example, Add&lt;MenuScrollMapping&gt;(typeof(Renderer)) makes an object named
    /// "MenuScrollMapping" holding that script, then a Renderer, and returns the script.
    /// </summary>
    static T Add<T>(params Type[] components) where T : Component =>
        Obj(typeof(T).Name, "Untagged", components.Prepend(typeof(T)).ToArray()).GetComponent<T>();

    static GameObject At(GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static GameObject Child(GameObject parent, GameObject child, float z)
    {
        // SetParent keeps the world position, and the next line then replaces it with local (0, 0,
        // z).
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = new Vector3(0, 0, z);
        return child;
    }

    // A track piece: 11 children 8 apart, `previous` first, `next` near the end, child 10 the attach point.
    static GameObject Pipe(string name)
    {
        var pipe = new GameObject(name);
        // Children sit at local z 0, 8 and so on up to 80, so "next" is at 72. Only "previous" and
        // "next" carry colliders and tags, which lets them be touched by tag.
        for (int i = 0; i < 11; i++)
            Child(pipe, i == 0 ? Obj("previous", "previous", typeof(BoxCollider)) : i == 9 ? Obj("next", "next", typeof(BoxCollider)) : new GameObject(name + " part " + i), 8 * i);
        return pipe;
    }

    /// <summary>
    /// As a prefab the pickup leaves the scene, so only its Instantiate copies can be found or
    /// touched.
    /// </summary>
    static GameObject Pickup(string name, Type script) => Engine.Prefab(Obj(name, "Untagged", script, typeof(BoxCollider)));

    static void Build(int scene)
    {
        switch (scene)
        {
            case 0:
                Add<GoogleMobileAdsManager>();
                Add<MainMenu>();
                Add<Share>();
                Add<MenuScrollMapping>(typeof(Renderer));
                break;
            case 1:
                GameObject rider = At(Obj("Rider", "Player", typeof(PlayerController), typeof(PlayerControllers), typeof(InstantiationScript), typeof(BoxCollider)), 1, 0, 0);
                rider.GetComponent<PlayerController>().hitsound = Obj("hitsound", "Untagged", typeof(AudioSource));
                rider.GetComponent<PlayerControllers>().player = Child(rider, Obj("player", "Untagged", typeof(Animator)), 0);
                Add<General>().MainObject = rider;
                var spawner = rider.GetComponent<InstantiationScript>();
                spawner.start = Pipe("start");
                // The start piece stays in the scene, while the three numbered pieces exist only
                // as templates.
                spawner.pipe1 = Engine.Prefab(Pipe("pipe1"));
                spawner.pipe2 = Engine.Prefab(Pipe("pipe2"));
                spawner.pipe3 = Engine.Prefab(Pipe("pipe3"));
                spawner.pool = new GameObject("pool");
                Child(spawner.pool, Obj("endpoint", "endpoint", typeof(BoxCollider)), 20);
                Child(spawner.pool, Obj("finish", "finish", typeof(BoxCollider)), 22);
                // The pool's children go with it, so endpoint (local z 20) and finish (22) appear
                // only in its copies.
                Engine.Prefab(spawner.pool);
                spawner.coins = Pickup("coins", typeof(Coin));
                spawner.magnet1 = Pickup("magnet1", typeof(Magnet));
                spawner.flash = Pickup("flash", typeof(Boost));
                spawner.dil = Pickup("dil", typeof(dilscript));
                float ahead = 20;
                foreach (GameObject p in new[] { spawner.coins, spawner.magnet1, spawner.flash, spawner.dil })
                    UnityEngine.Object.Instantiate(p, new Vector3(1, 1, ahead += 10), Quaternion.identity);
                At(Obj("Shield", "Untagged", typeof(Shield), typeof(BoxCollider)), 1, 1, 70);
                foreach (string tag in new[] { "coinsound", "magsound" }) Obj(tag, tag, typeof(AudioSource));
                foreach (string tag in new[] { "magnetpoint", "coinpoint" }) Obj(tag, tag);
                // Barriers at z 80 and 120 stay live in the scene, after the shield at 70 and
                // before the duzz object at 150.
                Add<ObstecleScript>().LevelObstacles = new[] { 80, 120 }.Select(z => At(Obj("barrier", "barrier", typeof(BoxCollider)), 1, 0, z)).ToArray();
                At(Obj("duzz", "duzz", typeof(BoxCollider)), 1, 0, 150);
                Add<CameraEffect>().Splash = Engine.Prefab(Obj("Splash", "splash"));
                Add<Left>().Player = rider;
                Add<pointMover>();
                Add<Scroll_Mapping>(typeof(Renderer));
                Add<Lock_Rotate>();
                Add<MagRotater>();
                break;
            case 2:
                Add<Loading>();
                break;
            case 3:
                var park = Add<General_Script>();
                park.Cameraa = Add<SmoothFollowCSharp>().gameObject;
                park.Characters = Enumerable.Range(1, 4).Select(i =>
                {
                    GameObject c = Obj("Character" + i, "Player", typeof(Player_Controller), typeof(Rides_Script), typeof(Animation), typeof(BoxCollider));
                    c.GetComponent<Rides_Script>().Player_Camera = park.Cameraa;
                    Child(c, Obj("p1", "p1"), 1);
                    Child(c, Obj("p2", "p2"), -1);
                    // The characters start inactive, and p1 and p2 sit at local z 1 and -1 on
                    // each.
                    c.SetActive(false);
                    return c;
                }).ToArray();
                foreach (string tag in "tea jhoola circle coaster slide1 slide2 slide3 tube1 tube2 tube3 boat1 boat2".Split(' '))
                    Obj(tag, tag, typeof(BoxCollider));
                break;
            case 4:
                Add<Endless_Selection>();
                break;
            case 5:
                Add<Park_Selection>();
                break;
        }
        // Runs for every index, including one no case builds, and also reaches objects kept
        // through DontDestroyOnLoad.
        Fill();
    }

    // Panels, buy panels, ride cameras, characters and rides start hidden; anything else shown.
    static readonly Regex Hidden = new Regex("panel|pnel|view|^buy|_camera|^characters|^rides", RegexOptions.IgnoreCase);
    /// <summary>
    /// Any other GameObject[] field gets an empty array, since GetValueOrDefault returns 0.
    /// </summary>
    static readonly Dictionary<string, int> ArrayLength = new Dictionary<string, int> { ["Characters"] = 4, ["Rides"] = 5 };

    // Every public field a scene leaves unset gets an object named after the field, one per name
    // in a scene, so that scripts naming the same field share it.
    static void Fill()
    {
        // A new dictionary per call shares placeholders within one scene's build only.
        var named = new Dictionary<string, GameObject>();
        GameObject Named(string name)
        {
            if (!named.TryGetValue(name, out GameObject go))
            {
                named[name] = go = new GameObject(name);
                // Case-insensitive, for example "tube2_Panel" (panel), "buyTube2" (^buy) and
                // "Characters 0" (^characters) start inactive.
                go.SetActive(!Hidden.IsMatch(name));
            }
            return go;
        }

        // Works on a snapshot, since Named creates GameObjects that join Engine.objects during the
        // loop. Prefab scripts are filled too, and their copies share the same references.
        var all = Engine.objects.ToList();
        all.AddRange(Engine.prefabs);
        foreach (MonoBehaviour script in all.SelectMany(o => o.components.OfType<MonoBehaviour>()))
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Fields Build already set are left alone, and value-type fields match none of the
                // cases below.
                if (f.GetValue(script) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(GameObject)) f.SetValue(script, Named(f.Name));
                else if (t == typeof(GameObject[]))
                    f.SetValue(script, Enumerable.Range(0, ArrayLength.GetValueOrDefault(f.Name)).Select(i => Named(f.Name + " " + i)).ToArray());
                else if (t == typeof(Material)) f.SetValue(script, new Material());
                else if (typeof(Component).IsAssignableFrom(t))
                {
                    GameObject go = Named(f.Name);
                    // Reuses a component of that type already on the placeholder, so two scripts
                    // with fields of the same name and type share one component.
                    f.SetValue(script, go.components.FirstOrDefault(t.IsInstanceOfType) ?? go.AddComponent(t));
                }
            }
    }
}
