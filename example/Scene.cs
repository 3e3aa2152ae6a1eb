/*
 * The constructor builds every object in a fixed order: the camera, then a settings object that
 * also carries UIManager and AppEventHandlerData, then the opponent with its shot point, then the
 * particles, HUD and menu. The camera must come before buildParticles, which parents TurboCamRays
 * under it. Each builder fills public fields that Program then reads or clicks. Objects whose
 * scripts need their children or fields are kept inactive while being filled and are switched on
 * afterwards. Play is the clock: it advances GameplayData.RaceTime and runs frames through Host.
 */
using System.Collections.Generic;
using UnityEngine;

// The objects that the game's Unity scene would hold, built in code (engine scenes are not written): a
// camera, the game's singletons, ParticlesManager with blank placeholder prefabs (objects holding a
// ParticleSystem with a duration) and one parent per player for each per-player particle, an opponent,
// and every UI component of src/ on its own object.
public class Scene
{
    /// <summary>
    /// Three players with base speeds 100, 120 and 140; the same list object is handed to
    /// CoreConfig, so UIManager's selection bound is its count minus one, here 2.
    /// </summary>
    public readonly List<Player> players = new List<Player>
    {
        new Player { speedPlayer = 100f, turboSpeedInc = 40f, hitSpeedDec = -20f },
        new Player { speedPlayer = 120f, turboSpeedInc = 50f, hitSpeedDec = -30f },
        new Player { speedPlayer = 140f, turboSpeedInc = 60f, hitSpeedDec = -25f },
    };
    /// <summary>
    /// Set by the builders below and read or clicked by Program.
    /// </summary>
    public GameObject camera, opponent, shotPoint, saveMe, scoreScreen, button, selectLeft, selectRight, sound, twitter, unlockAll, testAds;
    public GameObject[] riders;
    public UIManager ui;
    public AppEventHandlerData app;
    public ParticlesManager particles;
    public MeshRenderer lights;
    public UITurbos turbos;
    public UISprite turboBar, timeBar, shinning, timer, speed, strength, turbo, buttonLabel, soundOn, soundOff;
    public UIPanel turboBarPanel, timeBarPanel, speedPanel;
    public UILabel timerText, distance, explosions, turboScore, total;

    public Scene(GameplayPlayersCategory category, GameplayShots shots)
    {
        // Made first so that buildParticles can parent TurboCamRays under it.
        camera = New("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 2f, -5f);

        // CoreConfig, UIManager and AppEventHandlerData all share this one object.
        CoreConfig config = New<CoreConfig>("Config");
        config.players = players;
        config.playersCategory = category;
        config.gameShots = shots;
        ui = config.gameObject.AddComponent<UIManager>();
        app = config.gameObject.AddComponent<AppEventHandlerData>();
        app.account = AppEventHandlerData.Account.AlleTro;
        app.unlockAllProduct.productId = "unlock_all";

        opponent = New("Opponent");
        opponent.transform.position = new Vector3(0f, 0f, 20f);
        // New zeroes the local position after parenting, so the shot point first sits on the
        // opponent and is then raised to local (0, 1, 0).
        shotPoint = New("ShotPoint", opponent);
        shotPoint.transform.localPosition = new Vector3(0f, 1f, 0f);

        buildParticles();
        buildHud();
        buildMenu();
    }

    // Race time goes on with the frames, as the gameplay beyond this code would have it.
    public static void Play(float seconds)
    {
        // The count is rounded: with a 0.02 s delta, 0.2 s gives 10 frames and 1.1 s gives 55,
        // while a span under half a frame gives none. RaceTime grows before each frame, so scripts
        // in that frame read the new time.
        for (int frame = Mathf.RoundToInt(seconds / Time.deltaTime); frame > 0; frame--)
        {
            GameplayData.RaceTime += Time.deltaTime;
            Host.Frame();
        }
    }

    private void buildParticles()
    {
        GameObject prefabs = New("Prefabs");
        // Deactivated first, so every placeholder made under it stays inactive.
        prefabs.SetActive(false);
        // The shot placeholder has duration 0 and also carries a Collider and a Shot script with
        // speeds between 10 and 20.
        GameObject shot = prefab(prefabs, "Shot", 0f);
        shot.AddComponent<Collider>();
        Shot shotScript = shot.AddComponent<Shot>();
        shotScript.speedMin = 10f;
        shotScript.speedMax = 20f;

        particles = New<ParticlesManager>("Particles");
        // A plain child of the camera, with no ParticleSystem.
        particles.turboCamRays = New("TurboCamRays", camera);
        particles.takeTurboPlayerPrefab = prefab(prefabs, "TakeTurbo", 1f);
        particles.turboPlayerFrontPrefab = prefab(prefabs, "TurboFront", 1f);
        particles.turboPlayerBackPrefab = prefab(prefabs, "TurboBack", 1f);
        particles.comboPlayersFrontPrefab = prefab(prefabs, "ComboFront", 1f);
        particles.comboPlayerBackPrefab = prefab(prefabs, "ComboBack", 1f);
        particles.hitOpponentPrefab = prefab(prefabs, "HitOpponent", 0.5f);
        particles.hitPlayerPrefab = prefab(prefabs, "HitPlayer", 0.5f);
        particles.hitSmokePrefab = prefab(prefabs, "HitSmoke", 1f);
        particles.explosionHitPrefab = prefab(prefabs, "ExplosionHit", 1f);
        particles.explosionTurboPrefab = prefab(prefabs, "ExplosionTurbo", 1.5f);
        particles.shotPrefab = shot;
        particles.shotStartPrefab = prefab(prefabs, "ShotStart", 0.3f);
        // Each list gets one parent per rider in the loop below, so index i of every list matches
        // riders[i] and players[i].
        particles.takeTurboPlayerParent = new List<GameObject>();
        particles.turboPlayerFrontParent = new List<GameObject>();
        particles.turboPlayerBackParent = new List<GameObject>();
        particles.comboPlayerFrontParent = new List<GameObject>();
        particles.comboPlayerBackParent = new List<GameObject>();

        riders = new GameObject[players.Count];
        for (int i = 0; i < players.Count; i++)
        {
            riders[i] = New("Player" + i);
            riders[i].AddComponent<Collider>();
            // Riders stand 2 units apart along x, at 0, 2 and 4; each holds five empty particle
            // parents at its origin.
            riders[i].transform.position = new Vector3(2f * i, 0f, 0f);
            particles.takeTurboPlayerParent.Add(New("TakeTurbo" + i, riders[i]));
            particles.turboPlayerFrontParent.Add(New("TurboFront" + i, riders[i]));
            particles.turboPlayerBackParent.Add(New("TurboBack" + i, riders[i]));
            particles.comboPlayerFrontParent.Add(New("ComboFront" + i, riders[i]));
            particles.comboPlayerBackParent.Add(New("ComboBack" + i, riders[i]));
        }
    }

    private void buildHud()
    {
        // The renderer whose enabled flag Program prints shares its object with the FlashingLights
        // script.
        lights = New<MeshRenderer>("FlashingLights");
        lights.gameObject.AddComponent<FlashingLights>();

        GameObject turbosObj = New("Turbos");
        // Kept inactive while the icon arrays and children are filled, then switched on at the
        // end, so UITurbos first runs with all its references set.
        turbosObj.SetActive(false);
        turbos = turbosObj.AddComponent<UITurbos>();
        turbos.turboEmpty = new GameObject[3];
        turbos.turboFull = new GameObject[3];
        turbos.turboWow = new GameObject[3];
        // Three slots, each with an empty, a full and a wow icon; the full and wow icons carry a
        // scale tween.
        for (int i = 0; i < 3; i++)
        {
            turbos.turboEmpty[i] = New("TurboEmpty" + i, turbosObj);
            turbos.turboFull[i] = tween(New("TurboFull" + i, turbosObj));
            turbos.turboWow[i] = tween(New("TurboWow" + i, turbosObj));
        }
        // The turbo bars show while turbo is on: they stand under the first "wow" icon.
        turboBar = New<UISprite>("TurboBar", turbos.turboWow[0]);
        turboBar.gameObject.AddComponent<UITurboBar>();
        turboBarPanel = panel("TurboBarPanel", turbos.turboWow[0]);
        turboBarPanel.gameObject.AddComponent<UITurboBarPanel>();
        turbosObj.SetActive(true);

        timeBar = New<UISprite>("TimeBar");
        timeBar.gameObject.AddComponent<UITimeBar>();
        timeBarPanel = panel("TimeBarPanel", null);
        timeBarPanel.gameObject.AddComponent<UITimeBarPanel>();
        // Gets the same half-to-full 0.2 s scale tween as the turbo icons.
        shinning = New<UISprite>("TimeShinning");
        tween(shinning.gameObject);
        shinning.gameObject.AddComponent<UITimeShinning>();

        saveMe = New("SaveMe");
        // Hidden until Program turns it on for the save-me step; the timer and its text are
        // children, so they turn on with it.
        saveMe.SetActive(false);
        timer = New<UISprite>("Timer", saveMe);
        timer.gameObject.AddComponent<UITimer>();
        timerText = New<UILabel>("TimerText", saveMe);
        timerText.gameObject.AddComponent<UITimerText>();

        scoreScreen = New("Score");
        // Hidden likewise until the score step, with its four labels as children.
        scoreScreen.SetActive(false);
        distance = New<UILabel>("Distance", scoreScreen);
        distance.gameObject.AddComponent<UIScoreDistance>();
        explosions = New<UILabel>("Explosions", scoreScreen);
        explosions.gameObject.AddComponent<UIScoreExplosions>();
        turboScore = New<UILabel>("Turbo", scoreScreen);
        turboScore.gameObject.AddComponent<UIScoreTurbo>();
        total = New<UILabel>("Total", scoreScreen);
        total.gameObject.AddComponent<UIScoreTotal>();
    }

    private void buildMenu()
    {
        // The select buttons carry only their scripts; the three parameter sprites and the speed
        // panel are separate root objects.
        selectLeft = New<UISelectLeft>("SelectLeft").gameObject;
        selectRight = New<UISelectRight>("SelectRight").gameObject;
        speed = New<UISprite>("Speed");
        speed.gameObject.AddComponent<UISpeedParameter>();
        strength = New<UISprite>("Strength");
        strength.gameObject.AddComponent<UIStrengthParameter>();
        turbo = New<UISprite>("TurboParameter");
        turbo.gameObject.AddComponent<UITurboParameter>();
        speedPanel = panel("SpeedPanel", null);
        speedPanel.gameObject.AddComponent<UISpeedParameterPanel>();

        sound = New("Sound");
        // Inactive while both icons are made and handed to UISound, then switched on with its
        // references set.
        sound.SetActive(false);
        soundOn = New<UISprite>("SoundOn", sound);
        soundOff = New<UISprite>("SoundOff", sound);
        UISound soundButton = sound.AddComponent<UISound>();
        soundButton.iconOn = soundOn;
        soundButton.iconOff = soundOff;
        sound.SetActive(true);

        // Program recolours this object's own UISprite; the child ButtonSprite carries
        // UISpriteOnButton.
        button = New<UISprite>("Button").gameObject;
        buttonLabel = New<UISprite>("ButtonSprite", button);
        buttonLabel.gameObject.AddComponent<UISpriteOnButton>();

        twitter = New<UITwitter>("Twitter").gameObject;
        unlockAll = New<UIUnlockAll>("UnlockAll").gameObject;
        // Left active here with its script on; Program prints whether it is still shown.
        testAds = New<UITestAds>("TestAds").gameObject;
    }

    /// <summary>
    /// Parents the object when given a parent, then zeroes its local position, so a child starts at
    /// its parent's origin and a root object at the world origin.
    /// </summary>
    private static GameObject New(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    /// <summary>
    /// Makes the object and adds T to it, returning the component; callers reach the object through
    /// its gameObject.
    /// </summary>
    private static T New<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return New(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Every particle placeholder is an object holding a ParticleSystem under the given holder,
    /// differing only in name and duration.
    /// </summary>
    private static GameObject prefab(GameObject prefabs, string name, float duration)
    {
        ParticleSystem particle = New<ParticleSystem>(name, prefabs);
        particle.duration = duration;
        return particle.gameObject;
    }

    /// <summary>
    /// Leaves `to` at its default of one, so the tween grows from half size to full size over 0.2
    /// s; with a 0.02 s delta, TweenScale.Update adds 0.1 per frame and stops after 10 frames.
    /// </summary>
    private static GameObject tween(GameObject go)
    {
        TweenScale tweenScale = go.AddComponent<TweenScale>();
        tweenScale.from = new Vector3(0.5f, 0.5f, 0.5f);
        tweenScale.duration = 0.2f;
        return go;
    }

    /// <summary>
    /// Every panel starts with a right anchor of 200, the value that Program's prints compare
    /// against.
    /// </summary>
    private static UIPanel panel(string name, GameObject parent)
    {
        UIPanel uiPanel = New<UIPanel>(name, parent);
        uiPanel.rightAnchor.absolute = 200;
        return uiPanel;
    }
}
