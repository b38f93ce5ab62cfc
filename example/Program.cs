// The start: it does the engine host's part. It builds each scene from the real classes, as
// Unity's scene files would, runs the frames through the stand-in's player loop and takes typed
// input, one command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Reads typed commands until input ends or a script calls Application.Quit, and builds each
/// scene's objects through Build whenever PlayerLoop loads a scene.
/// </summary>
public static class Host
{
    /// <summary>
    /// Start boots the first scene before any input is read. A bad command only prints, and the
    /// loop goes on; for example, a missing argument gives an index error and a number that will
    /// not parse gives a format error. Script methods are reached through reflection, which wraps
    /// their exceptions, so the inner message is the one shown.
    /// </summary>
    static void Main()
    {
        Start();
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
        {
            try { Command(line); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
        if (Application.quitRequested) Console.WriteLine("quit");
    }

    /// <summary>
    /// The array's order gives each scene its index for Application.LoadLevel(int): main_menu is 0,
    /// loading is 1, and level_1 to level_3 are 2 to 4. Boot builds index 0 at once.
    /// </summary>
    public static void Start() =>
        PlayerLoop.Boot(new[] { "main_menu", "loading", "level_1", "level_2", "level_3" }, Build);

    /// <summary>
    /// Most commands change the input or the scene and then run one frame, so the change is seen by
    /// that frame. Empty lines and unknown commands run no frame, and tap runs its frames through
    /// its two inner calls.
    /// </summary>
    public static void Command(string line)
    {
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        int frames = 1;
        switch (a[0])
        {
            // An unknown enum name throws, and Main reports it.
            case "platform": Application.platform = Enum.Parse<RuntimePlatform>(a[1]); break;
            // The press becomes a "down" event only in the frame that follows, when
            // Input.NextFrame compares buttonHeld with the previous frame.
            case "down": Input.mousePosition = new Vector3(Number(a[1]), Number(a[2]), 0); Input.buttonHeld = true; break;
            case "up": Input.buttonHeld = false; break;
            // The press and the release each run their own frame, two frames in all. The return
            // stops a third frame from running.
            case "tap": Command("down " + a[1] + " " + a[2]); Command("up"); return;
            case "key": Input.keysHeld.Add(Enum.Parse<KeyCode>(a[1])); break;
            case "unkey": Input.keysHeld.Remove(Enum.Parse<KeyCode>(a[1])); break;
            // Seconds become frames at 0.02 s each, so "wait 0.5" runs 25 frames. Time.time moves
            // by 0.02 times timeScale each frame, so while timeScale is 0 the frames still run but
            // no time passes.
            case "wait": frames = (int)Math.Round(Number(a[1]) / 0.02f); break;
            case "pref": PlayerPrefs.SetString(a[1], a[2]); break;
            case "hit":
                // The obstacle is a new active object named by the argument, and it stays in the
                // scene until the next load.
                var obstacle = new GameObject(a[1]).AddComponent<Collider>();
                // Find returns null when no active Trailer exists, for example in the menu, and
                // the error is printed by Main.
                GameObject.Find("Trailer").SendMessage("OnCollisionEnter", new Collision { collider = obstacle });
                break;
            case "hitch":
                // Any word other than "in" sends the exit message.
                GameObject.Find("Enganche").SendMessage(a[1] == "in" ? "OnTriggerEnter" : "OnTriggerExit", GameObject.Find("Camion").GetComponent<Collider>());
                break;
            case "wheels":
                // Every active wheel, the truck's and the trailer's alike, gets the same rpm and
                // slip. The values stay until the next "wheels" command, because nothing else
                // writes them.
                foreach (WheelCollider wheel in Object.FindObjectsOfType(typeof(WheelCollider)))
                {
                    wheel.rpm = Number(a[1]);
                    wheel.sidewaysSlip = Number(a[2]);
                }
                break;
            case "look": break;
            default: Console.WriteLine("unknown command: " + line); return;
        }
        // For "look", the frame runs first, so the listing shows the state after it.
        for (int i = 0; i < frames; i++) PlayerLoop.Frame();
        if (a[0] == "look") Look();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Lists every active object with its components and their public fields, instance and static,
    /// read through reflection. GUI.drawn holds only what OnGUI drew in the frame that just ran,
    /// because Frame clears it at its start.
    /// </summary>
    static void Look()
    {
        foreach (GameObject g in Object.FindObjectsOfType(typeof(GameObject)))
        {
            Console.WriteLine(g.name + (g.tag == "Untagged" ? "" : " [" + g.tag + "]"));
            foreach (Component c in g.GetComponents(typeof(Component)))
                Console.WriteLine("  " + c.GetType().Name + string.Concat(c.GetType()
                    .GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                    .Select(f => " " + f.Name + "=" + Show(f.GetValue(c)))));
        }
        Console.WriteLine("timeScale=" + Time.timeScale + " AudioListener.pause=" + AudioListener.pause + " showCursor=" + Screen.showCursor);
        foreach (string drawn in GUI.drawn) Console.WriteLine("GUI " + drawn);
    }

    /// <summary>
    /// Floats show at most two decimals, so 1.256 prints as 1.26 and 0.5 as 0.5. Arrays are shown
    /// item by item through the same rules. Engine objects fall to ToString, which gives their
    /// name.
    /// </summary>
    static string Show(object value) => value switch
    {
        null => "null",
        float f => f.ToString("0.##", CultureInfo.InvariantCulture),
        Array items => "[" + string.Join(", ", items.Cast<object>().Select(Show)) + "]",
        _ => value.ToString(),
    };

    // The scenes, as their scene files would set them up.
    static void Build(string scene)
    {
        // PlayerLoop.Load calls this after every object of the old scene has gone.
        Console.WriteLine("scene " + scene);
        if (scene == "main_menu") MainMenu();
        else if (scene == "loading") new GameObject("GameManager").AddComponent<GameManager>();
        else Level(int.Parse(scene.Substring("level_".Length)));
    }

    /// <summary>
    /// x and y are fractions of the screen and the inset is in pixels. For x 0.25 and y 0.5 with
    /// inset (-64, -64, 128, 128), HitTest on a 1280×720 screen takes 256 to 384 across and 296 to
    /// 424 up.
    /// </summary>
    static GameObject Gui(string name, float x, float y, Rect inset, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        g.transform.parent = parent;
        g.AddComponent<GUITexture>().pixelInset = inset;
        return g;
    }

    static Texture2D Art(string path) => (Texture2D)Resources.Load(path);

    static void MainMenu()
    {
        // The three level buttons sit at a quarter, a half and three quarters of the screen width.
        // Each gets its Stars texture as a child, 46 pixels lower, and the names its
        // LoadLevelButton reads.
        for (int n = 1; n <= 3; n++)
        {
            GameObject button = Gui("BotonLevel" + n, n / 4f, 0.5f, new Rect(-64, -64, 128, 128));
            Gui("Stars", n / 4f, 0.5f, new Rect(-64, -110, 128, 40), button.transform);
            var load = button.AddComponent<LoadLevelButton>();
            load.levelToLoad = n;
            load.levelToLoad_name = "level" + n;
            load.levelToLoad_star = "level" + n + "_star";
        }
    }

    // A HUD or result button: its GUITexture laid out by y_BotonesResultado.
    static GameObject Button(Boton type, GameObject ad, Transform parent = null)
    {
        GameObject g = Gui(type.ToString(), 0, 0, new Rect(), parent);
        var layout = g.AddComponent<y_BotonesResultado>();
        layout.tipoBoton = type;
        layout.reklamgoster = ad;
        return g;
    }

    // A wheel collider and the visual wheel that follows it; a trailer's wheel also knows the hitch.
    static WheelCollider Wheel(string name, Vector3 at, Transform body, GameObject slip,
        ConfigurableJoint joint = null, EngancheCamion hitch = null, WheelCollider truckWheel = null)
    {
        var holder = new GameObject(name + "Collider");
        holder.transform.position = at;
        holder.transform.parent = body;
        var collider = holder.AddComponent<WheelCollider>();
        collider.radius = 0.5f;
        collider.suspensionDistance = 0.3f;
        var wheel = new GameObject(name);
        wheel.transform.parent = body;
        WheelAlignment alignment = wheel.AddComponent<WheelAlignment>();
        alignment.CorrespondingCollider = collider;
        alignment.SlipPrefab = slip;
        alignment.cfgJoint = joint;
        alignment.acoplado = hitch != null;
        alignment.engancheAcoplado = hitch;
        alignment.CorrespondingColliderRotation = truckWheel;
        return collider;
    }

    static void Level(int n)
    {
        var ad = new GameObject("reklam");
        ad.SetActive(false);
        var result = new GameObject("Resultado");
        GameObject box = Button(Boton.kutu, ad, result.transform);
        box.AddComponent<GUIText>();
        foreach (Boton type in new[] { Boton.yildiz, Boton.menu, Boton.repetir, Boton.siguiente }) Button(type, ad, result.transform);
        // The result screen is switched off after its children are added. Because
        // activeInHierarchy checks the parents, its five buttons are also hidden from Find and
        // from the frame calls until GameOver switches it back on.
        result.SetActive(false);
        // The tag lets scripts reach the manager through FindGameObjectWithTag.
        var manager = new GameObject("LevelManager") { tag = "LevelManager" }.AddComponent<LevelManager>();
        manager.level = n;
        manager.messageText = box.GetComponent<GUIText>();
        manager.resultScreen = result;

        GameObject lever = Button(Boton.vites, ad);
        var palanca = lever.AddComponent<PalancaCambios>();
        palanca.gTexture = lever.guiTexture;
        palanca.texturaForward = Art("PalancaForward");
        palanca.texturaReverse = Art("PalancaReverse");
        palanca.gTexture.texture = palanca.texturaForward;
        var pedal = Button(Boton.fren, ad).AddComponent<PedalFreno>();
        pedal.guiTexture.texture = Art("PedalFreno");

        // An inactive template, so it gets no frame calls itself. The wheels receive it as their
        // slip prefab.
        var slip = new GameObject("Skidmark");
        slip.SetActive(false);
        var truck = new GameObject("Camion");
        truck.AddComponent<Collider>();
        var camion = truck.AddComponent<CamionManejo>();
        camion.palancaCambios = palanca;
        camion.pedalFreno = pedal;
        // Wheels are made z-first, so the order is (-1, -1.5), (1, -1.5), (-1, 1.5) and (1, 1.5).
        // The trailer below uses index 2, the wheel at x -1, z 1.5.
        camion.wheels = new[] { -1.5f, 1.5f }.SelectMany(z => new[] { -1f, 1f }.Select(x =>
            Wheel("TruckWheel", new Vector3(x, 0.7f, z), truck.transform, slip))).ToArray();

        var trailer = new GameObject("Trailer");
        trailer.transform.position = new Vector3(0, 1, -8);
        trailer.AddComponent<AudioSource>();
        trailer.AddComponent<Trailer>().CrashSound = new AudioClip { name = "Crash" };
        var hitch = new GameObject("Enganche");
        hitch.transform.parent = trailer.transform;
        hitch.AddComponent<Collider>();
        var enganche = hitch.AddComponent<EngancheCamion>();
        var joint = trailer.AddComponent<ConfigurableJoint>();
        foreach (float x in new[] { -1f, 1f })
            Wheel("TrailerWheel", new Vector3(x, 0.7f, -10), trailer.transform, slip, joint, enganche, camion.wheels[2]);

        var tube = new GameObject("BarrierTube");
        tube.AddComponent<Animation>();
        new GameObject("Barrier").AddComponent<Barrier>().barrierTube = tube;

        var camera = new GameObject("Main Camera");
        var follow = camera.AddComponent<SmoothFollow>();
        follow.target = truck.transform;
        camera.AddComponent<GUIText>();
        camera.AddComponent<fps_goster>();

        var hitchButton = Button(Boton.cameraa, ad).AddComponent<BotonEngancharDesenganchar>();
        hitchButton.guiTexture.texture = Art("BotonEnganche");
        hitchButton.smoothFollow = follow;
        hitchButton.truckScript = camion;
        hitchButton.engancheAcopladoScript = enganche;

        var pause = Button(Boton.pause, ad).AddComponent<PauseMenu>();
        pause.mainMenuSceneName = "main_menu";
        pause.pauset = Art("pause");
        pause.playt = Art("play");
        pause.guiTexture.texture = pause.pauset;
    }
}
