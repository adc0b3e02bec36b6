/*
 * Builds, in code, the objects that each scene of the run needs. New is the one helper behind
 * every builder: it names, tags, parents and sets the active flag, and New<T> adds a single
 * component on top. Portada and LevelSelect return the scene's controller as a direct child of the
 * inactive root, which Wake relies on. Level1 instead returns a Level record that holds the parts
 * Program drives. The splash's persistent objects are made with no parent, so they are roots of
 * their own. Contact stands in for the 2D physics by sending the enter messages to both sides of a
 * contact.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: each builder makes just the objects that the run uses, wired as
/// the scene would wire them, under one root that is left inactive so that the caller activates it
/// once wired, as a loaded scene awakes. Prefabs live under an inactive holder, so only their clones run.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Tagging and parenting happen before the active flag is set. Components are added only after
    /// this returns, so on an inactive object or under an inactive root they wait for activation
    /// before awaking.
    /// </summary>
    public static GameObject New(string name, GameObject parent, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        // A null parent makes the object a scene root; a given parent puts it in that parent's
        // hierarchy.
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Passing active by name keeps it from being taken as the tag.
    /// </summary>
    public static T New<T>(string name, GameObject parent, bool active = true) where T : Component, new()
        => New(name, parent, active: active).AddComponent<T>();

    // Activates the scene root of a scene object, once wired.
    public static void Wake(Component sceneObject) => sceneObject.transform.parent.gameObject.SetActive(true);

    // The physics' part: a contact between two objects reaches both, as a trigger when either collider is one.
    public static void Contact(GameObject a, GameObject b)
    {
        // Both objects must carry a Collider2D, since isTrigger is read from each.
        var colliderA = a.GetComponent<Collider2D>();
        var colliderB = b.GetComponent<Collider2D>();
        // A character's CapsuleCollider2D is not a trigger, while the coin and door colliders are.
        // A character touching a coin therefore takes this branch, and each side receives the
        // other's collider.
        if (colliderA.isTrigger || colliderB.isTrigger)
        {
            // With DontRequireReceiver, an object without a matching method is simply passed over.
            a.SendMessage("OnTriggerEnter2D", colliderB, SendMessageOptions.DontRequireReceiver);
            b.SendMessage("OnTriggerEnter2D", colliderA, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // Each side gets its own Collision2D, holding the collider of the other side.
            a.SendMessage("OnCollisionEnter2D", new Collision2D(colliderB), SendMessageOptions.DontRequireReceiver);
            b.SendMessage("OnCollisionEnter2D", new Collision2D(colliderA), SendMessageOptions.DontRequireReceiver);
        }
    }

    public static Camera MainCamera(GameObject root)
    {
        var camera = New<Camera>("Main Camera", root);
        // Camera.main only finds active objects with this tag, so each scene's camera is found
        // once its root has been activated.
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<AudioSource>().Play();
        return camera;
    }

    // The splash scene: the objects kept across scenes, each a root of its own, and the fading panel.
    public static GameObject Splash()
    {
        // Only the fading panel and the splash script sit under this root; the next three objects
        // are separate roots.
        var root = New("Splash", null, active: false);
        // These three objects are active at once and make themselves singletons in Awake with
        // DontDestroyOnLoad. A later copy destroys its own GameObject instead.
        New<LoadAndSave>("LoadAndSave", null);
        // AddCounterAd shows an ad when its counter reaches 3, then resets the counter. For
        // example, three calls with 1 give one ad, on the third call.
        New<ControllerVideoAd>("ControllerVideoAd", null).cantLevelsForAd = 3;
        New<ManagerGooglePlayGames>("ManagerGooglePlayGames", null);
        var splash = New<Splash_Scene>("Splash_Scene", root);
        splash.PanelDesvanecer = New<Image>("PanelDesvanecer", root).gameObject;
        splash.RateAlpha = 0.05f;
        splash.TimeSceneSplash = 1;
        return root;
    }

    public static ControllerScenePortada Portada()
    {
        var root = New("PORTADA", null, active: false);
        MainCamera(root);
        // The controller must stay a direct child of root, because Wake activates its transform's
        // parent.
        var portada = New<ControllerScenePortada>("ControllerScenePortada", root);
        portada.gameObject.AddComponent<AudioSource>();
        portada.canvasMain = New("Canvas_Main", root);
        portada.animMain = portada.canvasMain.AddComponent<Animator>();
        return portada;
    }

    // A level select: ControllerScene_PortNormal, or its expert or candy world.
    public static T LevelSelect<T>() where T : ControllerScene_PortNormal, new()
    {
        var root = New("PORTADANORMAL", null, active: false);
        MainCamera(root);
        // New<T> needs a parameterless constructor, which is why T carries new().
        var select = New<T>(typeof(T).Name, root);
        select.gameObject.AddComponent<AudioSource>();
        select.canvasNormal = New("canvasNormal", root);
        select.animNormal = select.canvasNormal.AddComponent<Animator>();
        // There are three stars and all start grey at 0.3. PrintStars counts only those whose red
        // channel the level select later sets to 1.
        select.starts1_0 = new RawImage[3];
        for (int i = 0; i < 3; i++)
        {
            select.starts1_0[i] = New<RawImage>("start" + i, select.canvasNormal);
            select.starts1_0[i].color = new Color(0.3f, 0.3f, 0.3f);
        }
        // The false here is the active argument, so the loading canvas starts hidden.
        select.canvasLoading = New<ControllerLoading>("canvasLoading", root, false).gameObject;
        return select;
    }

    /// <summary>
    /// Holds the level's parts so the caller can activate root and then read and drive the rest.
    /// </summary>
    public class Level
    {
        public GameObject root, prefabs, coin, bronzeCoin, door;
        public ControllerScene scene;
        public timeCanvas clock;
        public PlayerController[] players;
        public GameObject textPoints, particle;
    }

    // lvl1_1: the level's controller with its HUD, intro, clock and end canvas, two characters, a coin, a bronze coin and the door.
    public static Level Level1()
    {
        var level = new Level { root = New("lvl1_1", null, active: false) };
        var root = level.root;
        MainCamera(root);
        // Instantiate copies a template's own active flag, which is true here, and gives the clone
        // no parent. So clones run even though this holder stays inactive.
        level.prefabs = New("Prefabs", root, active: false);
        level.particle = New<ParticleSystem>("Particle", level.prefabs).gameObject;
        var points = New<prefabTextPoints>("textPoints", level.prefabs);
        points.gameObject.AddComponent<TextMesh>();
        points.gameObject.AddComponent<AudioSource>();
        points.positionScore = new Vector3(-5, 4, 0);
        points.positionCoinBronze = new Vector3(5, 4, 0);
        points.positionCellPoints = new Vector3(0, 4, 0);
        points.speed = 20;
        level.textPoints = points.gameObject;

        var scene = level.scene = New<ControllerScene>("ControllerScene", root);
        scene.gameObject.AddComponent<AudioSource>();
        // These pick world 1, level slot 0. LoadAndSave keeps 30 entries per world, so
        // NumberLevelWorld must stay within 0 to 29.
        scene.NumberWorld = 1;
        scene.NumberLevelWorld = 0;
        scene.textPoints = level.textPoints;
        scene.totalPoinstScene = 300;
        // The three thresholds rise below totalPoinstScene, which is 300.
        scene.firstStartCondition = 100;
        scene.secondStartCondition = 200;
        scene.thirdStartCondition = 280;
        scene.CantStartsForNextLevel = 1;

        // The HUD starts inactive; its children are active themselves and come on with it.
        var hud = scene.canvasInicial = New("canvasInicial", root, active: false);
        scene.cellPointsText = New<Text>("cellPoints", hud);
        scene.score = New<Text>("score", hud);
        scene.fillScore = New<Image>("fillScore", hud);
        scene.textCoinBronzeCanvasInit = New<Text>("coinsBronze", hud);
        scene.PanelGo = New("PanelGo", root);
        scene.finishText = New<Text>("finishText", root, false);
        level.clock = New<timeCanvas>("timeCanvas", hud);
        level.clock.gameObject.AddComponent<Text>();
        // Start runs only for enabled behaviours, so the countdown does not begin until this is
        // enabled. Because the clock sits under the HUD, the HUD must be active as well. Program
        // waits on this flag.
        level.clock.enabled = false;
        // StartTime counts from 60 down one scaled second at a time, leaving for example 55 after
        // 5 s. At 0 it calls CheckFinishGame("timeOverflow").
        level.clock.timeLevel = 60;
        scene.timeCanvas = level.clock;
        scene.start1 = New<Image>("start1", hud);
        scene.start2 = New<Image>("start2", hud);
        scene.start3 = New<Image>("start3", hud);
        scene.Astart1 = scene.start1.gameObject.AddComponent<Animator>();
        scene.Astart2 = scene.start2.gameObject.AddComponent<Animator>();
        scene.Astart3 = scene.start3.gameObject.AddComponent<Animator>();

        var message = New<MSMForScore>("MSMSit", root);
        message.gameObject.AddComponent<Text>();
        message.gameObject.AddComponent<AudioSource>();
        message.TimeLifeText = 1;
        message.FirtsEnglish = "Good!";
        message.SecondEnglish = "Great!";
        message.ThirdEnglish = "Excellent!";
        message.AwesomeEnglish = "Awesome!";
        message.FirtsSpanish = "¡Bien!";
        message.SecondSpanish = "¡Genial!";
        message.ThirdSpanish = "¡Excelente!";
        message.AwesomeSpanish = "¡Increíble!";
        scene.MSMSit = message.gameObject;

        var end = scene.canvasFinish = New("canvasFinish", root, active: false);
        end.AddComponent<Animator>();
        end.AddComponent<AudioSource>();
        scene.textCoinCanvas = New<Text>("textCoin", end);
        scene.textScoreCanvas = New<Text>("textScore", end);
        scene.textHighScoreCanvas = New<Text>("textHighScore", end);
        scene.textFinishCanvas = New<Text>("textFinish", end);
        scene.coronaHighScore = New("coronaHighScore", end, active: false);
        // A fresh Sprite, compared by reference when Program counts golden end stars.
        scene.startGolden = new Sprite();
        scene.startsFinish = new[] { New<Image>("star1", end), New<Image>("star2", end), New<Image>("star3", end) };
        var textFinish = New<TextFinish>("TextFinish", end);
        textFinish.gameObject.AddComponent<Text>();
        textFinish.NothingEnglish = "No stars this time";
        textFinish.FirtsEnglish = "One star!";
        textFinish.SecondEnglish = "Two stars!";
        textFinish.ThirdEnglish = "Three stars!";
        textFinish.AwesomeEnglish = "Perfect score!";
        textFinish.NothingSpanish = "Sin estrellas esta vez";
        textFinish.FirtsSpanish = "¡Una estrella!";
        textFinish.SecondSpanish = "¡Dos estrellas!";
        textFinish.ThirdSpanish = "¡Tres estrellas!";
        textFinish.AwesomeSpanish = "¡Puntuación perfecta!";
        scene.TextFinish = textFinish.gameObject;
        // playerCanvas and its two children all start hidden under the end canvas.
        scene.playerCanvas = New("playerCanvas", end, active: false);
        scene.playerWin = New("playerWin", scene.playerCanvas, active: false);
        scene.playerLoser = New("playerLoser", scene.playerCanvas, active: false);
        scene.EfectMasDos = New("EfectMasDos", end, active: false);
        scene.EfectMenosDos = New("EfectMenosDos", end, active: false);
        scene.EfectNothing = New("EfectNothing", end, active: false);
        scene.BotonNextLevel = New("BotonNextLevel", end, active: false);
        scene.menuPause = New("menuPause", root, active: false);
        // As in the level select, the false makes the loading canvas start inactive.
        scene.canvasLoading = New<ControllerLoading>("canvasLoading", root, false).gameObject;

        // The two characters are tagged "Player" and placed at x = -4 and x = -2.
        level.players = new[] { Player(level, "Player1", -4), Player(level, "Player2", -2) };
        level.coin = New("Coin", root);
        // A trigger collider, so Contact sends OnTriggerEnter2D rather than a collision.
        level.coin.AddComponent<Collider2D>().isTrigger = true;
        var coin = level.coin.AddComponent<CoinStartController>();
        coin.textPoints = level.textPoints;
        coin.EfectCoin = level.particle.GetComponent<ParticleSystem>();
        coin.ReferenceCoin = new[] { 100, 1, 0.8f, 0 };
        level.bronzeCoin = New("CoinBronze", root);
        level.bronzeCoin.AddComponent<Collider2D>().isTrigger = true;
        var bronze = level.bronzeCoin.AddComponent<CoinBronzeController>();
        bronze.cash = 5;
        bronze.textPoints = level.textPoints;
        // The bronze coin and the door reuse the coin's effect, the single particle template in
        // the prefab holder.
        bronze.EfectCoin = coin.EfectCoin;
        bronze.MetodoALlamar = "coinBronze";
        level.door = New("FinishDoor", root);
        level.door.AddComponent<Collider2D>().isTrigger = true;
        level.door.AddComponent<AudioSource>();
        level.door.AddComponent<finishDoorController>().efect_finish = coin.EfectCoin;
        return level;
    }

    // A character: tap it to start it walking.
    public static PlayerController Player(Level level, string name, float x)
    {
        var go = New(name, level.root, "Player");
        // Root sits at the origin, so the local position equals the world position (x, 0, 0).
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        go.AddComponent<CapsuleCollider2D>();
        var player = go.AddComponent<PlayerController>();
        player.speed = 2;
        player.points = 50;
        player.timeDestroy = 1;
        player.rateTimeTouchPlayer = 0.3f;
        player.textPoints = level.textPoints;
        player.dead_Player = level.particle.GetComponent<ParticleSystem>();
        // The false makes the slide smoke start as an inactive child of the character.
        player.smoke_slide = New<ParticleSystem>("smoke_slide", go, false);
        // Program taps a character through this component, which holds a reference back to the
        // character's PlayerController.
        go.AddComponent<ObjectDetectedClick>().playerController = player;
        return player;
    }
}
