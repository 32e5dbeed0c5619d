// The host's part, which the Unity engine plays in the real game: builds each scene's objects, runs
// frames on the engine stand-in and turns typed commands into taps and touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Host
{
    static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
        { ["LevelNumber"] = 10, ["levels"] = 10, ["Level_Lock"] = 9, ["gun"] = 5, ["gunInfo"] = 5, ["gunBTN"] = 5 };
    static readonly string[] TargetNames = { "LadyBomber", "MachineGunner", "Sniper", "Tower", "Buggy" };
    static int cell;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>A fresh engine with the kept stand-ins, in the first scene, Story.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scene("Story", () => Build<StoryHandler>());
        Scene("Loading", () => Build<Loading>());
        Scene("Menu", BuildMenu);
        Scene("LevelSelection", BuildLevelSelection);
        Scene("WeaponUpgrade", BuildWeaponUpgrade);
        Scene("Store", () => Build<StorePage>());
        Scene("Tutorial Scene", BuildTutorial);
        for (int n = 1; n <= 10; n++)
        {
            int level = n;
            Scene("Level" + n, () => BuildLevel(level));
        }
        new GameObject("gameConfigs").AddComponent<gameConfigs>();
        new GameObject("PlusButtonsAPIExample").AddComponent<PlusButtonsAPIExample>();
        new GameObject("PlayGSHandler").AddComponent<PlayGSHandler>();
        new GameObject("OBMENOInApps").AddComponent<OBMENOInApps>();
        Run("load Story");
    }

    static void Scene(string name, Action build) => Engine.RegisterScene(name, () =>
    {
        cell = 0;
        Console.WriteLine("scene: " + name);
        build();
    });

    // ---- scenes ----

    static void BuildMenu()
    {
        var menu = Build<MenuScript>();
        Panel(menu.SettingMenu, 2, menu.faded, menu.SettingBG, menu.setting_close, menu.setting_Sound);
        Panel(menu.ShareMenu, 2, menu.SharePopup, menu.Share_faded, menu.Share_BG, menu.Share_FB, menu.Share_Close, menu.Share_Twitter);
        Panel(menu.OfferMenu, 2, menu.OfferPopup, menu.Offer_Faded, menu.Offer_BG, menu.Offer_Buy, menu.Offer_Close);
        Hide(menu.Title);
    }

    static void BuildWeaponUpgrade()
    {
        var page = Build<UpgradePage>();
        Move(page.NEM, null, 2);
        Hide(page.gun.Concat(page.gunInfo).ToArray());
    }

    /// <summary>Level i and its number stand on page i of LEVEL_ROOT, lock i over level i + 1 on page i + 1.</summary>
    static void BuildLevelSelection()
    {
        var page = Build<LevelSelection>();
        for (int i = 0; i < 10; i++)
        {
            OnPage(page.LEVEL_ROOT, page.levels[i], page.levels[0], i);
            OnPage(page.LEVEL_ROOT, page.LevelNumber[i], page.LevelNumber[0], i);
            if (i < 9)
                OnPage(page.LEVEL_ROOT, page.Level_Lock[i], page.levels[0], i + 1);
        }
    }

    static void BuildTutorial()
    {
        var (gun, enemies) = BuildField(new[] { "enemy1", "enemy2" }, false);
        var ui = BuildHud();
        Move(ui.shootBTN, 2, 0.1f);
        Move(ui.zoomBTN, 2, 0.3f);
        var tutorial = Build<TutorialController>(("GunControl", gun), ("enemy1", enemies[0].transform), ("enemy2", enemies[1].transform));
        Move(tutorial.TapToContinue, null, -1);
    }

    static void BuildLevel(int level)
    {
        var rate = Build<RateMeController>();
        rate.name = "RateMe";
        Panel(rate.gameObject, 1, rate.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.GetValue(rate)).OfType<GUITexture>().ToArray());
        var manager = Build<LevelManager>(("RateMe", rate.gameObject));
        manager.LevelData = new Dictionary<int, int>();
        typeof(LevelManager).GetMethod("SetLevelData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);
        BuildField(Enumerable.Range(0, manager.LevelData[level]).Select(k => TargetNames[(level - 1 + k) % 5]).ToArray(), true);
        BuildHud();
    }

    /// <summary>The HUD with its pause menu and result items where the code slides them out to, and its fade-ins unseen.</summary>
    static InGameUI BuildHud()
    {
        var ui = Build<InGameUI>();
        foreach (var item in new Component[] { ui.pauseBG, ui.pauseClose })
            Move(item, null, 1);
        foreach (var item in new Component[] { ui.pauseHome, ui.pauseReset, ui.pauseMoreGames, ui.score, ui.bonus, ui.total })
            Move(item, null, -1);
        foreach (var item in new Component[] { ui.LevelFailText, ui.RetryBTN, ui.LevelCompleteText, ui.NextBTN })
            Move(item, -1, null);
        Hide(ui.bloodImage, ui.faded, ui.LevelCompleteBG, ui.LevelFailBG, ui.BloodDamage);
        return ui;
    }

    /// <summary>
    /// The vehicle (tagged AI, with a BlastHere trigger in a level) carrying the gun and camera, and
    /// one target enemy a name walking to it: the first straight ahead of the gun, the others a
    /// swipe away to either side.
    /// </summary>
    static (GameObject gun, GameObject[] enemies) BuildField(string[] names, bool blast)
    {
        var vehicle = new GameObject("vehicle") { tag = "AI" };
        vehicle.AddComponent<RCCAICarController>();
        vehicle.AddComponent<Collider>().size = new Vector3(4, 4, 4);
        if (blast)
        {
            var trigger = Child("BlastHere", vehicle, Vector3.zero).AddComponent<Collider>();
            trigger.isTrigger = true;
            trigger.size = new Vector3(2, 2, 2);
        }
        var gun = Child("gun", vehicle, new Vector3(0, 1, 0));
        var particles = new[] { "AI", "Somalian" }.Select(tag => Prefab(tag + "Hit", p =>
        {
            var system = p.AddComponent<ParticleSystem>();
            system.loop = false;
            system.duration = 0.3f;
            system.startLifetime = 0.2f;
            p.AddComponent<PPFXAutodestruct>();
        })).ToArray();
        var bullets = Enumerable.Range(1, 5).Select(i => Prefab("bullet" + i, b =>
        {
            var bullet = b.AddComponent<Bullet>();
            bullet.HitTagLists = new[] { "AI", "Somalian" };
            bullet.ParticleHit = particles;
        })).ToArray();
        Fill(gun.AddComponent<GunShooter>(), ("bullets", bullets));
        Fill(gun.AddComponent<MouseLooking>());
        Child("turret", gun, Vector3.zero).AddComponent<TurretRotation>();
        Child("MainCamera", gun, Vector3.zero).AddComponent<Camera>();
        var enemies = names.Select((name, k) =>
        {
            float angle = (k % 2 == 1 ? 1 : -1) * 10 * ((k + 1) / 2) * MathF.PI / 180;
            var enemy = new GameObject(name) { tag = "Somalian" };
            enemy.transform.position = new Vector3(40 * MathF.Sin(angle), 1, 40 * MathF.Cos(angle));
            enemy.AddComponent<CharacterController>().size = new Vector3(2, 2, 2);
            var walker = enemy.AddComponent<Test2>();
            walker.waypoint = new[] { vehicle.transform };
            walker.speed = 50;
            walker.istarget = true;
            return enemy;
        }).ToArray();
        return (gun, enemies);
    }

    // ---- building blocks ----

    static T Build<T>(params (string field, object value)[] given) where T : MonoBehaviour, new()
    {
        var script = new GameObject(typeof(T).Name).AddComponent<T>();
        Fill(script, given);
        return script;
    }

    /// <summary>Fills each public field with the given object, or a new one of its type named after the field.</summary>
    static void Fill(Component script, params (string field, object value)[] given)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var value = given.FirstOrDefault(g => g.field == field.Name).value ?? Make(field.FieldType, field.Name);
            if (value != null)
                field.SetValue(script, value);
        }
    }

    static object Make(Type type, string name)
    {
        if (type.IsArray && Lengths.TryGetValue(name, out var length))
        {
            var array = Array.CreateInstance(type.GetElementType(), length);
            for (int i = 0; i < length; i++)
                array.SetValue(Make(type.GetElementType(), $"{name}[{i}]"), i);
            return array;
        }
        if (type == typeof(GameObject))
            return new GameObject(name);
        if (type == typeof(Transform))
            return new GameObject(name).transform;
        if (type == typeof(Texture2D) || type == typeof(Texture))
            return new Texture2D(1, 1) { name = name };
        if (!typeof(Component).IsAssignableFrom(type))
            return null;
        var component = new GameObject(name).Attach((Component)Activator.CreateInstance(type));
        if (component is GUIElement gui)
        {
            // One cell of a 10 x 10 grid each, so no two rects overlap.
            gui.pixelInset = new Rect(0, 0, 100, 60);
            gui.transform.position = new Vector3(cell % 10 / 10f, cell / 10 / 10f, 0);
            cell++;
            if (gui is GUITexture texture)
                texture.texture = new Texture2D(1, 1) { name = name };
        }
        return component;
    }

    static GameObject Child(string name, GameObject parent, Vector3 localPosition)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    static GameObject Prefab(string name, Action<GameObject> setup)
    {
        var prefab = new GameObject(name) { isPrefab = true };
        setup(prefab);
        return prefab;
    }

    /// <summary>Puts the items into the panel, then the panel at height y, where the code slides it out to.</summary>
    static void Panel(GameObject panel, float y, params Component[] items)
    {
        foreach (var item in items)
            item.transform.parent = panel.transform;
        panel.transform.position = new Vector3(0, y, 0);
    }

    static void OnPage(GameObject root, Component item, Component first, int page)
    {
        item.transform.parent = root.transform;
        item.transform.position = first.transform.position + new Vector3(page, 0, 0);
    }

    /// <summary>Alpha 0, where the code only ever fades the items in.</summary>
    static void Hide(params GUIElement[] items)
    {
        foreach (var item in items)
            item.color = new Color(item.color.r, item.color.g, item.color.b, 0);
    }

    static void Move(Component item, float? x, float? y)
    {
        var p = item.transform.position;
        item.transform.position = new Vector3(x ?? p.x, y ?? p.y, 0);
    }

    public static GameObject Find(string name) =>
        Engine.objects.FirstOrDefault(o => o.name == name && !o.isPrefab) ?? throw new ArgumentException("no object " + name);

    // ---- commands ----

    /// <summary>Carries out one typed command; prints error: ... for one it cannot do.</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "tap":
                    Frame(Centre(words[1]), false, true, null);
                    break;
                case "touch":
                    Press(Centre(words[1]), new Vector2(0, 0), 0);
                    break;
                case "hold":
                    Press(Centre(words[1]), new Vector2(0, 0), Frames(words[2]));
                    break;
                case "swipe":
                    Press(new Vector2(Screen.width / 2f, Screen.height / 2f), new Vector2(Number(words[1]), Number(words[2])), Frames(words[3]));
                    break;
                case "wait":
                    for (int i = Frames(words[1]); i > 0; i--)
                        Engine.Frame();
                    break;
                case "call":
                    if (!Find(words[1]).components.Any(c => Engine.Send(c, words[2])))
                        throw new ArgumentException($"{words[1]} has no {words[2]}");
                    break;
                case "set":
                    Set(Find(words[1]), words[2], words[3]);
                    break;
                case "load":
                    Application.LoadLevel(line.Substring(line.IndexOf("load") + 5).Trim());
                    Engine.Frame();
                    break;
                case "show":
                    foreach (var gui in Engine.Running<GUIElement>().Where(g => g.enabled && OnScreen(g)))
                        Console.WriteLine($"{gui.name} {gui.GetScreenRect()} alpha={gui.color.a:0.##} texture={(gui as GUITexture)?.texture?.name} text=\"{(gui as GUIText)?.text}\"");
                    break;
                case "prefs":
                    foreach (var pref in PlayerPrefs.values)
                        Console.WriteLine($"{pref.Key}={pref.Value}");
                    break;
                case "texture":
                    Texture(words[1]);
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
    static int Frames(string seconds) => (int)Math.Round(Number(seconds) / Engine.FrameSeconds);

    static bool OnScreen(GUIElement gui)
    {
        var r = gui.GetScreenRect();
        float x = r.x + r.width / 2, y = r.y + r.height / 2;
        return x >= 0 && x < Screen.width && y >= 0 && y < Screen.height;
    }

    /// <summary>The centre of an on-screen GUI object's rect; a finger cannot reach one off-screen.</summary>
    static Vector2 Centre(string name)
    {
        var gui = Find(name).GetComponent<GUIElement>() ?? throw new ArgumentException(name + " is not on the screen's GUI");
        if (!OnScreen(gui) || !gui.gameObject.activeInHierarchy)
            throw new ArgumentException(name + " is off-screen");
        var r = gui.GetScreenRect();
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    /// <summary>A finger down at start, moved by move, held for frames, then lifted.</summary>
    static void Press(Vector2 start, Vector2 move, int frames)
    {
        var end = new Vector2(start.x + move.x, start.y + move.y);
        Frame(start, true, false, TouchPhase.Began);
        if (move.x != 0 || move.y != 0)
            Frame(end, true, false, TouchPhase.Moved);
        for (int i = 0; i < frames; i++)
            Frame(end, true, false, TouchPhase.Stationary);
        Frame(end, false, true, TouchPhase.Ended);
    }

    /// <summary>One frame with this input; a touch also acts as mouse button 0, as on a device.</summary>
    static void Frame(Vector2 position, bool held, bool up, TouchPhase? phase)
    {
        Engine.mousePosition = position;
        Engine.mouseHeld = held;
        Engine.mouseUp = up;
        if (phase != null)
            Engine.touches.Add(new Touch { position = position, phase = phase.Value, fingerId = 1 });
        Engine.Frame();
        Engine.mouseHeld = Engine.mouseUp = false;
        Engine.touches.Clear();
    }

    static void Set(GameObject target, string name, string text)
    {
        foreach (var owner in target.components.Prepend<object>(target))
        {
            var field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
            {
                field.SetValue(field.IsStatic ? null : owner, Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
                return;
            }
        }
        throw new ArgumentException($"{target.name} has no {name}");
    }

    static void Texture(string url)
    {
        bool loaded = false;
        var loader = WWWTextureLoader.Create();
        loader.OnLoad += texture =>
        {
            loaded = true;
            Console.WriteLine(texture == null ? "texture: failed" : $"texture: {texture.width}x{texture.height}");
        };
        loader.LoadTexture(url);
        for (int i = 0; i < 500 && !loaded; i++)
        {
            Thread.Sleep(10);
            Engine.Frame();
        }
    }
}
