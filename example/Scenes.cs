/*
 * Builds the five scenes in code and registers each builder with the engine under its scene name,
 * so that loading a name runs its builder into the emptied scene. A builder creates objects, adds
 * the game's components and sets their public fields to other objects it made; objects from
 * Engine.Prefab stay out of the scene and are only templates to copy. Nothing runs while building:
 * the engine sends Start on the next frame, after every field is set, in the order the objects
 * were created. The three play tracks share one layout from the generic Track, which differs only
 * in its manager types.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as Unity would hold them, built in code from the real scripts and registered
/// with the stand-in Engine by name. Objects are named as the fields that point at them; art is
/// left out.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// AddScene stores into a dictionary, so registering a name again replaces its builder; each
    /// track name gets Track closed over its own three manager types.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("GamePlay", Track<GameManagerScene1, GameOverManager1, MissionManager1>);
        Engine.AddScene("GamePlay2", Track<GameManagerScene2, GameOverManager2, MissionManager2>);
        Engine.AddScene("GamePlay3", Track<GameManagerScene3, GameOverManager3, MissionManager3>);
        // No script of the project belongs to the car selection scene.
        Engine.AddScene("SelectCar", () => { });
    }

    /// <summary>
    /// Unlike Engine.Prefab, the object stays in the scene; one made inactive, or under an inactive
    /// parent, gets no Start or Update and is skipped by Show until activated.
    /// </summary>
    static GameObject Make(string name, bool active = true, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(active);
        if (parent != null)
            obj.transform.parent = parent.transform;
        return obj;
    }

    static Text Label(string name, bool active = true, GameObject parent = null) => Make(name, active, parent).AddComponent<Text>();

    /// <summary>
    /// The size is in the object's own space and turns with its rotation; if either box of an
    /// overlapping pair is a trigger, both objects get OnTriggerEnter instead of OnCollisionEnter.
    /// </summary>
    static void Box(GameObject obj, Vector3 size, bool trigger = false)
    {
        BoxCollider box = obj.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
    }

    /// <summary>A pickup moving with PowerMove, caught by the car's colliders through its trigger.</summary>
    static GameObject Pickup(string name)
    {
        // As a prefab it gets no messages, so only its copies move and get caught; its trigger box
        // is 1 wide, 2.5 tall and 2 deep.
        GameObject pickup = Engine.Prefab(name);
        Box(pickup, new Vector3(1, 2.5f, 2), true);
        pickup.AddComponent<PowerMove>();
        return pickup;
    }

    static void Menu()
    {
        GameObject mainCamera = Make("Main Camera");
        Camera camera = mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioSource>();

        GameObject menu = Make("MenuManager");
        MenuManager manager = menu.AddComponent<MenuManager>();
        menu.AddComponent<AudioSource>();
        manager.camera = camera;
        manager.coinText = Label("coinText");
        manager.destroyText = Label("destroyText");
        // The panel starts inactive, so its four music objects, though active themselves, stay
        // hidden in the hierarchy until the panel is activated.
        manager.optionPanel = Make("optionPanel", false);
        manager.backgroundMusicOn = Make("backgroundMusicOn", true, manager.optionPanel);
        manager.backgroundMusicOff = Make("backgroundMusicOff", true, manager.optionPanel);
        manager.gameMusicOn = Make("gameMusicOn", true, manager.optionPanel);
        manager.gameMusicOff = Make("gameMusicOff", true, manager.optionPanel);
        manager.helpPanel = Make("helpPanel", false);
        manager.WatchVideoPanel = Make("WatchVideoPanel", false);
        manager.getCoinsPanel = Make("getCoinsPanel", false);
        manager.connectionErrorText = Make("connectionErrorText", false);

        Make("LoadingBar").AddComponent<LoadingBar>().speed = 200;
    }

    /// <summary>The three tracks share one layout; each has its own managers.</summary>
    static void Track<TGame, TGameOver, TMission>()
        where TGame : MonoBehaviour, new()
        where TGameOver : MonoBehaviour, new()
        where TMission : MonoBehaviour, new()
    {
        // Managers first: GameManagerSceneN.Start sets the SceneNumber the others' Start reads.
        dynamic game = Make("GameManager").AddComponent<TGame>();
        GameObject gameOverObject = Make("GameOverManager");
        // The managers are held as dynamic so fields of the type parameters can be set by name; a
        // field missing on one track's class throws only when that track loads.
        dynamic gameOver = gameOverObject.AddComponent<TGameOver>();
        gameOverObject.AddComponent<AudioSource>();
        dynamic missions = Make("MissionManager").AddComponent<TMission>();
        GameObject score = Make("ScoreManager");
        // The score's Text sits on the ScoreManager object itself.
        score.AddComponent<ScoreManager>().scoreText = score.AddComponent<Text>();

        GameObject mainCamera = Make("Main Camera");
        game.camera = mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioSource>();
        mainCamera.AddComponent<Animator>();
        mainCamera.AddComponent<CameraAnimation>();

        // The player: a body collider tagged Car, and colliders on its front, sides and front
        // corners that move with it. The front is deeper than a pickup moves in a frame.
        GameObject car = Make("Car");
        car.tag = "Car";
        // The car sits at height 2; its body box 1.8 wide and 6 long spans x -0.9 to 0.9 and z -3
        // to 3.
        car.transform.position = new Vector3(0, 2, 0);
        CarController controller = car.AddComponent<CarController>();
        car.AddComponent<Animator>();
        Box(car, new Vector3(1.8f, 2, 6));
        // The five tags are the ones NosController and DinamiteController test for, so these
        // boxes, not the body tagged Car, pick up nitro and dynamite; carFront at z 2.25 with
        // length 1.5 covers z 1.5 to 3, and carLeft at x -1 with width 0.3 covers x -1.15 to
        // -0.85.
        foreach (var (tag, x, z, width, length) in new[]
        {
            ("carFront", 0f, 2.25f, 1.6f, 1.5f), ("carLeft", -1f, 0f, 0.3f, 3f), ("carRight", 1f, 0f, 0.3f, 3f),
            ("carLeftCorner", -0.95f, 2.25f, 0.3f, 1.5f), ("carRightCorner", 0.95f, 2.25f, 0.3f, 1.5f),
        })
        {
            GameObject side = Make(tag, true, car);
            side.tag = tag;
            // Offsets are added to the car's position, so carFront lands at (0, 2, 2.25).
            side.transform.position = car.transform.position + new Vector3(x, 0, z);
            Box(side, new Vector3(width, 2, length));
        }
        controller.LeftButton = Make("LeftButton");
        controller.RightButton = Make("RightButton");
        controller.RightButton.transform.localScale = new Vector3(-1, 1, 1);

        GameObject timer = Make("TimerBar");
        timer.AddComponent<TimerBar>().content = timer.AddComponent<Image>();

        GameObject endPoint = Make("EndPoint");
        // The end point starts 900 along z, far ahead of the car at z 0.
        endPoint.transform.position = new Vector3(0, 1.25f, 900);
        endPoint.AddComponent<EndPointMove>();
        EndPointPosition lap = endPoint.AddComponent<EndPointPosition>();
        endPoint.AddComponent<AudioSource>();
        lap.TimeInSec = Label("TimeInSec");
        // lap.level and lap.levelText are the same inactive label, once as Text and once as its
        // object; the distance text below is wired the same way.
        lap.level = Label("levelText", false);
        lap.levelText = lap.level.gameObject;
        gameOver.EndPoint = endPoint;

        DistanceManager distance = Make("DistanceManager").AddComponent<DistanceManager>();
        distance.distanceText = Label("DistanceText");
        distance.DistanceText = distance.distanceText.gameObject;
        distance.totalDistanceText = Label("totalDistanceText");
        distance.Content = Make("DistanceBar");
        distance.Content.AddComponent<DistanceBar>().content = distance.Content.AddComponent<Image>();
        distance.distanceMovingCar = Make("DistanceMovingCar");
        distance.distanceMovingCar.AddComponent<DistanceMovingCar>();

        GameObject pauseButton = Make("PauseButton");
        pauseButton.AddComponent<PauseMenu>();
        game.pauseButton = pauseButton;
        // One pause button is shared by the game and game-over managers.
        gameOver.PauseButton = pauseButton;

        // The game-over bar runs once the timer is out, then shows the panel.
        GameObject gameOverBar = Make("gameOverBar", false);
        GameOverSlider slider = gameOverBar.AddComponent<GameOverSlider>();
        slider.content = gameOverBar.AddComponent<Image>();
        GameObject gameOverPanel = Make("GameOverPanel", false);
        slider.GameOverPanel = gameOverPanel;
        game.gameOverBar = gameOverBar;
        // The same bar is held by the slider's panel link, both managers and the ContinueManager,
        // so activating it anywhere starts the one slider.
        gameOver.GameOverBar = gameOverBar;
        gameOver.GameOverPanel = gameOverPanel;
        gameOver.LevelTextScore = Label("LevelTextScore", true, gameOverPanel);
        gameOver.CoinTextScore = Label("CoinTextScore", true, gameOverPanel);
        gameOver.DestroyVehicleTextScore = Label("DestroyVehicleTextScore", true, gameOverPanel);
        gameOver.TotalDistanceTextScore = Label("TotalDistanceTextScore", true, gameOverPanel);
        gameOver.BestDistanceTextScore = Label("BestDistanceTextScore", true, gameOverPanel);
        gameOver.ContinuePanel = Make("ContinuePanel", false);
        // This connectionErrorText belongs to the track scene; the Menu builds its own under the
        // same name.
        gameOver.connectionErrorText = Make("connectionErrorText", false);
        gameOver.ContinueToPLayButton = Make("ContinueToPLayButton", false);
        ContinueManager resume = Make("ContinueManager").AddComponent<ContinueManager>();
        resume.GameOverToContinue = gameOverPanel;
        resume.GameOverBar = gameOverBar;

        // GetField finds these public fields on the mission manager's type by name; a name with no
        // such field gives null, and SetValue then throws and stops the build.
        foreach (string text in new[]
        {
            "MissionNoText", "DestroyVehicleText", "DestroyBusText", "DestroyTruckText", "CenterLaneText", "LeftLaneText",
            "RightLaneText", "LeftCenterLaneText", "RightCenterLaneText", "Complete3LevelText", "Get250CoinsText",
        })
            typeof(TMission).GetField(text).SetValue(missions, Label(text));
        missions.missionPopUp = Label("missionPopUpText", false);
        missions.missionPopUpText = missions.missionPopUp.gameObject;
        foreach (string arrow in new[] { "Center", "Right", "Left", "RightMost", "LeftMost" })
            typeof(TMission).GetField("ArrowAnimation" + arrow).SetValue(missions, Make("ArrowAnimation" + arrow, false));

        // The six nitro slots are set by name on the game manager's type, as the mission labels
        // are.
        foreach (string slot in new[] { "NosImage1", "NosImage_1", "NosImage2", "NosImage_2", "NosImage3", "NosImage_3" })
            typeof(TGame).GetField(slot).SetValue(game, Make(slot));
        GameObject nosBar = Make("NosBar", false);
        nosBar.AddComponent<NosBarManager>().content = nosBar.AddComponent<Image>();
        GameObject dinamiteBar = Make("DinamiteBar", false);
        dinamiteBar.AddComponent<DinamiteBarManager>().content = dinamiteBar.AddComponent<Image>();
        game.NosBar = nosBar;
        game.DinamiteBar = dinamiteBar;
        game.NosParticle = Make("NosParticle", false);
        game.DinamiteParticle = Make("DinamiteParticle", false);

        // Traffic: 23 vehicles whose local left, the way EnemyCarMove drives, points at the player.
        GameObject crashEffect = Engine.Prefab("CrashEffect");
        crashEffect.AddComponent<DestroyParticalEffect>();
        GameObject crashPopUp = Engine.Prefab("CrashPopUp");
        crashPopUp.AddComponent<DestroyPopUpParticle>();
        GameObject explosion = Engine.Prefab("DinamiteEffect");
        explosion.AddComponent<ExplosionEnemyCarMoveUp>();
        // One crash clip is shared by all 23 vehicles.
        AudioClip crashSound = new AudioClip { name = "crash" };
        GameObject traffic = Make("EnemyCarGenrator");
        traffic.transform.position = new Vector3(0, 2, 375);
        traffic.transform.rotation = Quaternion.Euler(0, -90, 0);
        EnemyCarGenrator enemies = traffic.AddComponent<EnemyCarGenrator>();
        enemies.EnemyCar = new GameObject[23];
        for (int i = 0; i < 23; i++)
        {
            // Indices 0 to 14 give Car1 to Car15 at 4.5 long, 15 to 18 give Bus1 to Bus4 at 9, and
            // 19 to 22 give Truck1 to Truck4 at 8; for example i = 16 gives Bus2.
            var (tag, name, length) = i < 15 ? ("OtherVehicle", "Car" + (i + 1), 4.5f) : i < 19 ? ("Bus", "Bus" + (i - 14), 9f) : ("Truck", "Truck" + (i - 18), 8f);
            GameObject enemy = Engine.Prefab(name);
            enemy.tag = tag;
            EnemyCarMove move = enemy.AddComponent<EnemyCarMove>();
            move.audioClip = crashSound;
            move.collideEffect1 = crashEffect;
            move.collideEffect2 = crashPopUp;
            move.DinamiteEffect = explosion;
            // Disabled, these get no Start or Update, but SendToAll still passes them collision
            // messages.
            enemy.AddComponent<EnemyCarMoveUp>().enabled = false;
            enemy.AddComponent<EnemyCarMoveUp2>().enabled = false;
            enemy.AddComponent<AudioSource>();
            // The length lies on x: for a copy turned -90° about y like the generator, WorldBox
            // swaps x and z, so a bus spans 2.4 in x and 9 along z.
            Box(enemy, new Vector3(length, 2, 2.4f));
            enemies.EnemyCar[i] = enemy;
        }

        GameObject coinEffect = Engine.Prefab("CoinEffect");
        coinEffect.AddComponent<DestroyParticalEffect>();
        GameObject coinPopUp = Engine.Prefab("CoinPopUp");
        coinPopUp.AddComponent<DestroyPopUpParticle>();
        GameObject coinObject = Make("CoinGenrator");
        CoinGenrator coins = coinObject.AddComponent<CoinGenrator>();
        AudioSource coinSound = coinObject.AddComponent<AudioSource>();
        coins.delayTimer = 1.5f;
        coins.coin = new GameObject[3];
        string[] coinNames = { "Coins", "CoinsRight", "CoinsLeft" };
        for (int i = 0; i < 3; i++)
        {
            GameObject coin = Pickup(coinNames[i]);
            CoinPickUp pickUp = coin.AddComponent<CoinPickUp>();
            // All three coin kinds play through the generator's one AudioSource, each with its own
            // clip.
            pickUp.audioSource = coinSound;
            pickUp.audioClip = new AudioClip { name = "coin" };
            pickUp.playEffect1 = coinEffect;
            pickUp.playEffect2 = coinPopUp;
            coins.coin[i] = coin;
        }

        GameObject nos = Pickup("Nos");
        nos.AddComponent<NosController>();
        GameObject dinamite = Pickup("Dinamite");
        dinamite.AddComponent<DinamiteController>();
        GameObject nosGenrator = Make("NosGenrator");
        GameObject dinamiteGenrator = Make("DinamiteGenrator");
        game.NosGenrator = nosGenrator;
        game.DinamiteGenrator = dinamiteGenrator;
        // Both spawners are NosGenrator, whose Start copies delayTimer on the first frame, so
        // setting it after AddComponent still counts: nitro every 7 s and dynamite every 17 s, in
        // lanes x -6 to 6 at z 375.
        foreach (var (generator, pickup, delay) in new[] { (nosGenrator, nos, 7f), (dinamiteGenrator, dinamite, 17f) })
        {
            generator.transform.position = new Vector3(0, 1, 375);
            NosGenrator spawner = generator.AddComponent<NosGenrator>();
            spawner.Nos = pickup;
            spawner.delayTimer = delay;
        }

        GameObject billBoard = Engine.Prefab("BillBoard");
        billBoard.AddComponent<TrackMovement>();
        GameObject roadside = Make("BillBoardGenrater");
        // Billboards appear at x 15, outside the widest pickup lane at 6.
        roadside.transform.position = new Vector3(15, 0, 375);
        BillBoardGenrater billBoards = roadside.AddComponent<BillBoardGenrater>();
        billBoards.BillBoard = billBoard;
        billBoards.delayTimer = 3;

        // Road1 starts at z 0 and Road2 at 200; when Road1 reaches -200, Road2 is at 0 and Road1
        // jumps 400 to 200, keeping the tiles 200 apart, and the Renderer is there because
        // MoveTexture reads it in Start.
        for (int i = 0; i < 2; i++)
        {
            GameObject road = Make("Road" + (i + 1));
            road.transform.position = new Vector3(0, 0, 200 * i);
            road.AddComponent<RoadMovement>().tileLength = 200;
            road.AddComponent<Renderer>();
            road.AddComponent<MoveTexture>();
        }
    }
}
