/*
 * Builds the game's scenes in code. Register pairs each scene name with its builder in build
 * order. The builders create objects through the small helpers Make, Label, Press, Animated,
 * Camera, Planet and Bars, fill the game scripts' fields, and wire button listeners to script
 * methods. After a builder runs, builtAt takes the current frame count, which Host reads to give
 * the fresh scene its first frame. The Skins and Levels tables, with Layout and Obstacle, drive
 * the per-skin and per-level objects, some of them found by reflection through their names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code with just the objects its scripts look up or are handed, wired as the
/// inspector would. Prefabs are kept active under an inactive holder, so their copies are active.
/// </summary>
public static class Scenes
{
    /// <summary>The skins in the order of PlanetsMenu's lock labels.</summary>
    static readonly string[] Skins = { "Mercury", "Venus", "Mars", "Jupiter", "Neptune", "Uranus", "Ceres", "Haumea", "Candy", "Eris", "Pluto", "Titan", "Helling", "Rock" };

    /// <summary>LevelSelection's levels: Earth is open from the start, each next one opens once the one before it is finished.</summary>
    static readonly string[] Levels = { "Earth", "Mercury", "Candy", "Helling", "Venus", "Mars", "Jupiter", "Neptune", "Uranus", "Ceres", "Haumea", "Eris", "Pluto", "Titan" };

    /// <summary>The frame at whose end a scene was last built.</summary>
    public static int builtAt = -1;

    /// <summary>
    /// The position in this array is the build index: SceneManager.LoadScene(0) builds MainMenu, 1
    /// World, and so on, so reordering changes which scene each index loads.
    /// </summary>
    public static void Register()
    {
        var scenes = new (string, Action)[] { ("MainMenu", MainMenu), ("World", World), ("Tutorial", Tutorial), ("Planets", Planets), ("Level", Level), ("Levels", LevelMenu) };
        // Each lambda captures its own build, and builtAt is stamped only after the builder
        // finishes, with the frame count at that moment.
        foreach ((string name, Action build) in scenes)
            SceneManager.AddScene(name, () => { build(); builtAt = Time.frameCount; });
    }

    /// <summary>An object at world x, y (z 0) under the parent.</summary>
    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        // z is always 0 here; Camera moves its object to z -10 afterwards.
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        // Activity is set last; an object made inactive hides everything later placed under it
        // from activeInHierarchy searches such as Host's Active.
        o.SetActive(active);
        return o;
    }

    static Text Label(string name, string text = "", Transform parent = null, bool active = true)
    {
        // Labels and buttons take their text or listener straight away and are placed at the
        // origin unless parented.
        Text label = Make(name, parent: parent, active: active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Press(string name, UnityAction click, Transform parent = null, bool active = true)
    {
        Button button = Make(name, parent: parent, active: active).AddComponent<Button>();
        // The click is added as a listener, so Host's Press or Tap runs this exact method when it
        // invokes onClick.
        button.onClick.AddListener(click);
        return button;
    }

    static GameObject Animated(GameObject o)
    {
        // The Animator lets Host.Show print the last state played on this object.
        o.AddComponent<Animator>();
        return o;
    }

    static GameObject Camera(float x, float y, Transform parent = null)
    {
        GameObject cam = Make("Main Camera", x, y, parent, tag: "MainCamera");
        // The camera sits at z -10, but Host.Show and Camera.main use only its tag, its x and y,
        // and its enabled Camera.
        cam.transform.position = new Vector3(x, y, -10);
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>A planet as the prefabs hold it: child 0 and 1 are the landing rings, child 2 the trail.</summary>
    static GameObject Planet(string name, string material, float x, float y, Transform parent = null, bool on = true)
    {
        GameObject planet = Make(name, x, y, parent, tag: "PLANET");
        MeshRenderer renderer = planet.AddComponent<MeshRenderer>();
        renderer.material = new Material(material);
        // on controls renderer and collider together: an off planet is neither listed by Show nor
        // aimed at by Aim, which skips disabled colliders.
        renderer.enabled = on;
        CircleCollider2D body = planet.AddComponent<CircleCollider2D>();
        // Radius 1.5, so a rider 1.9 from the centre sits just outside the surface.
        body.radius = 1.5f;
        body.enabled = on;
        // Both rings start inactive, as children 0 and 1; the trail, child 2, is active with its
        // own renderer.
        Animated(Make("Ring", x, y, planet.transform, false));
        Animated(Make("Quick Ring", x, y, planet.transform, false));
        GameObject trail = Make("Trail", x, y, planet.transform);
        trail.AddComponent<MeshRenderer>();
        trail.AddComponent<TrailRenderer>();
        return planet;
    }

    /// <summary>Bars above and below the screen, under the camera so that they follow it.</summary>
    static void Bars(GameObject cam, float x, float y)
    {
        foreach (float dy in new[] { 9.5f, -9.5f })
            Make("Bar", x, y + dy, cam.transform, tag: "BAR").AddComponent<BoxCollider2D>().size = new Vector2(60, 1);
    }

    static void MainMenu()
    {
        // The menu camera sits at (0, 1); every object made without a parent is a scene root.
        GameObject cam = Camera(0, 1);
        MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
        menu.earth = Animated(Make("Earth"));
        menu.fadeImage = Make("FadeImage", active: false);
        menu.rapid = Press("Rapid", menu.Rapid);
        menu.highScore = Label("HighScore");
        menu.cam = cam;
        menu.text = Animated(Make("PlayText"));
        menu.rapidScore = Label("RapidScore");
        menu.image = Animated(Make("Image"));
        menu.music = Make("Music");
        // Volume starts at 0, so nothing is audible even before the music script runs.
        menu.music.AddComponent<AudioSource>().volume = 0;
        menu.music.AddComponent<MusicScript>();
        menu.rapidText = Animated(Make("RapidText"));
        // New and Image2 start inactive, like FadeImage.
        menu.newThing = Make("New", active: false);
        menu.image2 = Make("Image2", active: false);
        Press("Play", menu.Play);
        Press("Tutorial", menu.Tutorial);
        Press("Planets", menu.PlanetsMenu);
        Press("Levels", menu.OpenLevels);
        Press("Settings", menu.Settings);
        Press("Return", menu.Return);
        Press("Quit", menu.Quit);
        Press("More", menu.More);
        Make("Moon").AddComponent<EarthSpinScript>();
        Make("Satellite").AddComponent<Temp>();
        Make("SpaceTimeCap").AddComponent<SpaceTimeCap>().timeCount = Label("TimeCount");
        ShareGame share = Make("ShareGame").AddComponent<ShareGame>();
        Press("Share", share.OnAndroidTextSharingClick);
        Press("Rate", share.RateUs);
        Make("GooglePlay").AddComponent<GooglePlayScript>();
    }

    static void World()
    {
        GameObject holder = Make("CameraHolder");
        // The camera is a child of CameraHolder and starts at x 8, with an Animator for Show.
        GameObject cam = Animated(Camera(8, 0, holder.transform));
        CameraController follow = cam.AddComponent<CameraController>();
        Bars(cam, 8, 0);

        // The holder is inactive but the prefabs under it are active, so copies made from them
        // start active while the originals stay out of every activeInHierarchy search.
        GameObject prefabs = Make("Prefabs", active: false);
        GameObject explosion = Make("Explosion", parent: prefabs.transform);
        explosion.AddComponent<MeshRenderer>().material = new Material("Explosion");
        GameObject meteor = Make("Meteor", parent: prefabs.transform);
        meteor.AddComponent<MeshRenderer>().material = new Material("Meteor");
        meteor.AddComponent<CircleCollider2D>();
        meteor.AddComponent<Meteorites>().explosion = explosion;
        // Four material choices for RandomTexture; the meteor's own material is Meteor.
        meteor.AddComponent<RandomTexture>().materials = new[] { "Gold", "Ice", "Lava", "Stone" }.Select(m => new Material(m)).ToArray();

        Spawner spawner = Make("Spawner").AddComponent<Spawner>();
        spawner.earth = Planet("lowpoly_earth", "Earth", 0, 0, prefabs.transform);
        spawner.planet = Planet("Mercury", "Mercury", 0, 0, prefabs.transform);
        spawner.randomRot = Make("RandomRot");
        foreach (string skin in Skins)
            typeof(Spawner).GetField(skin.ToLower()).SetValue(spawner, new Material(skin));

        // These two are live roots, at (0, 0) and (12, 1).
        Planet("lowpoly_earth (3)", "Earth", 0, 0);
        Planet("lowpoly_earth (1)", "Earth", 12, 1);
        // The player starts at (1.5, 0), on the edge of the first planet's 1.5 radius, and has no
        // parent yet.
        GameObject sphere = Make("Sphere", 1.5f, 0, tag: "Player");
        sphere.AddComponent<CircleCollider2D>();
        PlayerController player = sphere.AddComponent<PlayerController>();
        sphere.AddComponent<ChangeToBossFight>();
        follow.player = sphere;
        Make("PlanetController").AddComponent<PlanetController>().sphere = player;

        // The meteorite spawner is a child of the camera, 8 up and 8 right in world terms.
        MeteoriteSpawner meteors = Make("MeteoriteSpawner", 8, 8, cam.transform).AddComponent<MeteoriteSpawner>();
        meteors.gameObject.AddComponent<AudioSource>();
        meteors.meteorite = meteor;
        meteors.meteorTime = Label("MeteorTime");
        Animated(meteors.meteorTime.gameObject);
        // Timer and BeQuick start inactive.
        meteors.timer = Label("Timer", "", null, false);
        meteors.beQuick = Label("BeQuick", "Be quick!", null, false).gameObject;

        player.scoreText = Label("Score", "0");
        Animated(player.scoreText.gameObject);
        player.planetName = Label("PlanetName");
        player.plusText = Label("Plus");
        // Animated returns the object it was given, so plus2Text and plusText both refer to the
        // Plus label's object.
        player.plus2Text = Animated(player.plusText.gameObject);
        player.effect = Animated(Make("Effect"));
        player.collisionSound = Make("LandingSound").AddComponent<AudioSource>();
        player.music = Make("Music");
        player.blur = Make("Blur", active: false);
        player.cameraHolder = holder;
        player.cam = cam;
        player.bonus = Label("Bonus", "Bonus round!", null, false).gameObject;
        player.image = Make("BossImage", active: false);
        RapidMusic music = Make("RapidMusic").AddComponent<RapidMusic>();
        // music1 is a source on the object player.music holds; both music sources start at volume
        // 0.
        music.music1 = player.music.AddComponent<AudioSource>();
        music.music2 = Make("Rapid Music").AddComponent<AudioSource>();
        music.music1.volume = music.music2.volume = 0;

        PauseMenu pause = Make("PauseMenu").AddComponent<PauseMenu>();
        pause.player = player;
        // The pause panel starts inactive, so Resume, Menu and Rate under it cannot be pressed
        // until it is shown.
        pause.pauseMenu = Make("Pause Panel", active: false);
        Press("Resume", pause.Resume, pause.pauseMenu.transform);
        Press("Menu", pause.MainMenu, pause.pauseMenu.transform);
        Press("Rate", pause.RateGame, pause.pauseMenu.transform);
        player.retryMenu = Make("RetryMenu", active: false);
        player.retryMenuScore = Label("RetryScore", "", player.retryMenu.transform);
        player.button1 = Press("Restart", player.RestartGame, player.retryMenu.transform);
        // Both Menu buttons, in the pause panel and in the retry menu, call pause.MainMenu; Host's
        // Press reaches whichever one is active.
        player.button2 = Press("Menu", pause.MainMenu, player.retryMenu.transform);
        player.button1.gameObject.AddComponent<RectTransform>();
        player.button2.gameObject.AddComponent<RectTransform>();
        // Continue starts inactive inside the already inactive retry menu.
        player.adButton = Press("Continue", () => player.ShowAd(), player.retryMenu.transform, false).gameObject;
        Button pauseButton = Press("Pause", pause.PauseGame);
        // Host.Tap invokes this Screen button, so a tap in this scene calls player.Move.
        Button screen = Press("Screen", player.Move);

        StartSpaceTime slow = Make("StartSpaceTime").AddComponent<StartSpaceTime>();
        slow.text = Label("TimeLeft");
        slow.button = Press("SlowTime", slow.Timer);
        Make("UnlockAchievements").AddComponent<UnlockAchievements>();
        ChangeOrientation orientation = Make("ChangeOrientation").AddComponent<ChangeOrientation>();
        orientation.portraitCanvas = Label("PortraitWarning", "Hold the phone upright", null, false).gameObject;
        orientation.portraitUpsideDown = Label("UpsideDownWarning", "Hold the phone upright", null, false).gameObject;
        orientation.score = player.scoreText;
        // These are the screen, pause and slow-time buttons.
        orientation.objectsToDisable = new[] { screen.gameObject, pauseButton.gameObject, slow.button.gameObject };
        orientation.beQuickText = meteors.beQuick;

        // The boss round's field sits under the camera, which holds still while it is on.
        GameObject field = Make("BossField", 8, 0, cam.transform);
        // The arena's centre is (2, -3) and the ball sits 1.9 to its right; as the arena's child,
        // the ball has the parent Aim looks for.
        GameObject arena = Planet("lowpoly_earth (4)", "Earth", 2, -3, field.transform);
        GameObject ball = Make("Ball", 3.9f, -3, arena.transform);
        ball.AddComponent<CircleCollider2D>();
        BossFighter fighter = ball.AddComponent<BossFighter>();
        fighter.player = sphere;
        fighter.plus3 = Label("Plus3", "+3", null, false).gameObject;
        // The boss is tagged BOSS, the tag Aim uses for targets, and has radius 4; it and its
        // holder both sit at (15, 5).
        GameObject boss = Make("Boss", 15, 5, Make("BossHolder", 15, 5, field.transform).transform, tag: "BOSS");
        boss.AddComponent<MeshRenderer>().material = new Material("Boss");
        boss.AddComponent<CircleCollider2D>().radius = 4;
        Make("Hit", 15, 5, boss.transform, false);
        boss.AddComponent<BossScript>().player = ball.transform;
        // Range(1, 13) yields 1 to 13, giving the materials "Boss 1" to "Boss 13".
        boss.AddComponent<BossFight>().materials = Enumerable.Range(1, 13).Select(i => new Material("Boss " + i)).ToArray();
        boss.AddComponent<BossRotation>();
        // The field is deactivated only after everything under it is built and wired.
        field.SetActive(false);
        // The chained assignments give the player and the camera the same field and the same ball.
        player.bossField = follow.bossField = field;
        player.bossFighter = follow.bossFighter = ball.transform;
    }

    static void Tutorial()
    {
        GameObject cam = Camera(8, 0);
        CameraController follow = cam.AddComponent<CameraController>();
        Bars(cam, 8, 0);
        Make("LevelPlanet").AddComponent<LevelPlanet>();
        Vector3[] at = { new Vector3(0, 0), new Vector3(10, 2), new Vector3(20, 0), new Vector3(30, 2) };
        string[] names = { "Planet 1", "Planet 2", "Planet 3", "lowpoly_earth (5)" };
        GameObject[] planets = at.Select((p, i) => Planet(names[i], "Earth", p.x, p.y)).ToArray();
        // The player rides 1.9 from the centre, on the far side of the first planet.
        Vector3 start = at[0] - (at[1] - at[0]).normalized * 1.9f;
        // With planet 2 at (10, 2), the unit direction is about (0.98, 0.20), so the start is
        // about (-1.86, -0.37).
        GameObject player = Make("Player", start.x, start.y, tag: "Player");
        player.AddComponent<CircleCollider2D>();
        TutorialScript tutorial = player.AddComponent<TutorialScript>();
        follow.player = player;
        tutorial.cam = follow;
        tutorial.tutorial = Label("Tutorial");
        Animated(tutorial.tutorial.gameObject);
        // The third planet is the one handed over as the try-yourself target.
        tutorial.tryYourself = new[] { planets[2] };
        // Planets turn 180 degrees a second and the freeze comes 0.15 s after the trigger, 27
        // degrees on; the trigger starts about 16 degrees before the cube's centre, where the
        // player's and the cube's edges meet. So a cube lies 11 degrees short of the next planet.
        tutorial.cube = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            Vector3 to = at[i + 1] - at[i];
            // For cube 1 the direction is about 11.3 degrees, so the cube lands at about 0.3
            // degrees, near (1.90, 0.01). For cube 2 the direction (10, -2) gives about -22.3
            // degrees, so the cube lands near (11.76, 1.28).
            double angle = Math.Atan2(to.y, to.x) - 11 * Math.PI / 180;
            tutorial.cube[i] = Make("Cube " + (i + 1), at[i].x + 1.9f * (float)Math.Cos(angle), at[i].y + 1.9f * (float)Math.Sin(angle));
            BoxCollider2D box = tutorial.cube[i].AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.5f, 0.5f);
            // A 0.5 square trigger, so passing through it fires trigger events instead of a
            // collision.
            box.isTrigger = true;
        }
    }

    static void Planets()
    {
        GameObject cam = Camera(0, 1);
        PlanetsMenu menu = cam.AddComponent<PlanetsMenu>();
        // One lock label per skin, named like "Mercury Lock", in Skins order.
        menu.text = Skins.Select(s => Label(s + " Lock", "Locked").gameObject).ToArray();
        menu.text2 = new[] { "Gold", "Ice", "Lava" }.Select(s => Label(s + " Lock", "Locked").gameObject).ToArray();
        // AddComponent returns the Text, so menu.button is a Text on the Asteroids button's
        // object, not the Button itself.
        menu.button = Press("Asteroids", menu.MoveDown).gameObject.AddComponent<Text>();
        Press("Back", menu.MainMenu);
    }

    static void Level()
    {
        GameObject cam = Camera(8, 0);
        LevelCamera framing = cam.AddComponent<LevelCamera>();
        framing.text = Make("Hint", 8, 4);
        framing.text.AddComponent<TextMesh>();
        // Every layout puts its first planet at (0, 0), so the player starts 1.9 to the right of
        // it.
        framing.player = Make("Player", 1.9f, 0, tag: "Player");
        framing.player.AddComponent<CircleCollider2D>();
        LevelPlayer player = framing.player.AddComponent<LevelPlayer>();
        player.image = Label("Failed", "Level failed", null, false).gameObject;
        Make("LevelType").AddComponent<LevelType>();
        Press("Back", Make("LevelPlanet").AddComponent<LevelPlanet>().Back);
        // Here Host.Tap invokes player.Shoot.
        Press("Screen", player.Shoot);

        // All levels start at the first planet; only Earth's planets and obstacles start on.
        List<GameObject> last = new List<GameObject>();
        foreach (string level in Levels)
        {
            bool earth = level == "Earth";
            GameObject group = Make(level);
            // Earth's planets are all named "lowpoly_earth"; other levels' planets are named like
            // "Mercury 1", with the level's material, and switched on only for Earth.
            GameObject[] planets = Layout(level).Select((p, i) => Planet(earth ? "lowpoly_earth" : level + " " + (i + 1), level, p.x, p.y, group.transform, earth)).ToArray();
            // Collects the last planet of each level in Levels order for SliderFunctions.
            last.Add(planets.Last());
            if (level == "Haumea")
            {
                // LevelCamera's planet fields take Haumea's first three planets and Pluto's
                // second.
                framing.planet1 = planets[0];
                framing.planet2 = planets[1];
                framing.planet3 = planets[2];
            }
            if (level == "Pluto")
                framing.planet4 = planets[1];
            // Other groups are "Obstacles_" plus a suffix, as in "Obstacles_M" for Mercury and
            // "Obstacles_Ma" for Mars. Obstacle's three special cases keep the suffixes distinct:
            // by first letter alone, Mercury and Mars, Candy and Ceres, and Helling and Haumea
            // would share M, C and H.
            GameObject obstacles = Make(earth ? "Obstacles" : "Obstacles_" + Obstacle(level));
            // Each group has one obstacle at (5, -5), tagged ENEMY.
            GameObject rock = Make("Obstacle", 5, -5, obstacles.transform, tag: "ENEMY");
            rock.AddComponent<MeshRenderer>().material = new Material("Obstacle");
            rock.AddComponent<CircleCollider2D>();
            // Renderer and collider are on only for Earth, like the planets.
            rock.GetComponent<MeshRenderer>().enabled = rock.GetComponent<CircleCollider2D>().enabled = earth;
        }

        Slider slider = Make("Slider").AddComponent<Slider>();
        // In these stubs, setting maxValue re-clamps the value, so it stays 0.
        slider.maxValue = 0;
        player.slider = slider;
        SliderFunctions progress = slider.gameObject.AddComponent<SliderFunctions>();
        progress.player = player;
        progress.objects = last.ToArray();
        // The Complete image starts inactive, and the "Level complete" label under it is inactive
        // too.
        progress.image = Make("Complete", active: false);
        Label("Well done", "Level complete", progress.image.transform, false);
        LevelTimer timer = Make("LevelTimer").AddComponent<LevelTimer>();
        timer.text = Label("TimeLeft");
        // This SlowTime button calls timer.SlowTime in this scene, not StartSpaceTime.
        Press("SlowTime", timer.SlowTime);
    }

    /// <summary>Where a level's planets lie, as LevelCamera frames it.</summary>
    static Vector3[] Layout(string level)
    {
        // Planets are 10 apart, except Pluto's third, which is 8 above the first: Neptune and
        // Titan go up y, Haumea runs down, left and back up, and every other level runs along x.
        switch (level)
        {
            case "Neptune":
            case "Titan":
                return new[] { new Vector3(0, 0), new Vector3(0, 10), new Vector3(0, 20) };
            case "Haumea":
                return new[] { new Vector3(0, 0), new Vector3(0, -10), new Vector3(-10, -10), new Vector3(-10, 0) };
            case "Pluto":
                return new[] { new Vector3(0, 0), new Vector3(10, 0), new Vector3(0, 8) };
            default:
                return new[] { new Vector3(0, 0), new Vector3(10, 0), new Vector3(20, 0) };
        }
    }

    /// <summary>The suffix of the obstacle group that LevelSelection names for a level.</summary>
    static string Obstacle(string level) => level switch
    {
        "Mars" => "Ma",
        "Ceres" => "Ce",
        "Haumea" => "Ha",
        _ => level.Substring(0, 1),
    };

    static void LevelMenu()
    {
        Camera(0, 1);
        LevelSelection selection = Make("LevelSelection").AddComponent<LevelSelection>();
        for (int i = 0; i < Levels.Length; i++)
        {
            // LevelSelection must have a public method named exactly after each level; one that is
            // missing gives null, and clicking that button then throws.
            System.Reflection.MethodInfo play = typeof(LevelSelection).GetMethod(Levels[i]);
            // play is declared inside the loop, so each lambda calls its own level's method.
            // Buttons after the first are named after the level before them: Candy's button is
            // "Mercury (Instance)".
            Button button = Press(i == 0 ? "Earth" : Levels[i - 1] + " (Instance)", () => play.Invoke(selection, null));
            // Earth's button stays untagged and interactable.
            if (i == 0)
                continue;
            // Named by the key SliderFunctions writes when the level before it is finished.
            button.tag = "BUTTONS";
            button.interactable = false;
            Label(Levels[i] + " Label", Levels[i], button.transform);
            Make("Lock", parent: button.transform);
            // Every locked button gets a level label, a Lock child and a dark grey picture.
            Make("Picture", parent: button.transform).AddComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f, 1);
        }
        Press("Menu", Make("InteractableButtons").AddComponent<InteractableButtons>().MainMenu);
        CheckScene check = Make("CheckScene").AddComponent<CheckScene>();
        check.image = Label("Failed", "Level failed", null, false).gameObject;
        // Failed starts hidden and Choose shown.
        check.iamge2 = Label("Choose", "Choose a level").gameObject;
        Make("SpaceTimeCap").AddComponent<SpaceTimeCap>().timeCount = Label("TimeCount");
        ShowAd ad = Make("ShowAd").AddComponent<ShowAd>();
        // The lambda calls ad.Show on the ShowAd object made just above.
        Press("Ad", () => ad.Show());
    }
}
