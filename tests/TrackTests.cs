/*
 * Checks what a track does frame by frame: start-up counters and HUD, steering by tap, hold, touch
 * and buttons, traffic, crashes, coins, nitro and dynamite, distance and laps, and the removal of
 * scenery and effects. Every test begins with Fresh and Load so that static counters and
 * PlayerPrefs from an earlier test don't leak in. Most then call Quiet so that generated objects
 * don't disturb the counts. Lanes sit at x -6, -3, 0, 3 and 6 with the car at z 0, and Ahead
 * places pickups at z 4, which one or two frames bring into contact.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

public class TrackTests
{
    [Fact]
    public void TrackStartSetsItsCountersThenShowsTheNitroSlotsAndDrainsTheTimer()
    {
        Fresh();
        // All three counters start at 5, so the sum of 0 shows that loading the third track resets
        // each of them.
        EnemyCarMove.noOfDestroyVehicle = NosController.nosPickupValue = DinamiteController.DinamitePickupValue = 5;
        Load("GamePlay3");
        Assert.Equal(3, MenuManager.SceneNumber);
        Assert.Equal(0, EnemyCarMove.noOfDestroyVehicle + NosController.nosPickupValue + DinamiteController.DinamitePickupValue);
        Assert.False(Find("NosImage1").activeSelf);
        // The nitro slots appear after two seconds and the timer stays full until then. The drain
        // after two more seconds is 0.9 to 0.95, which fits a 25-second timer: 1 - 2/25 = 0.92.
        Run("wait 2");
        Assert.True(Find("NosImage1").activeSelf && Find("NosImage2").activeSelf && Find("NosImage3").activeSelf);
        Assert.False(Find("NosImage_1").activeSelf);
        Assert.Equal(1, Fill("TimerBar"));
        Run("wait 2");
        Assert.InRange(Fill("TimerBar"), 0.9f, 0.95f);
        Assert.Equal((100, -120, -140, -100, 0.5f), (EnemyCarMove.CarMoveSpeed, TrackMovement.trackMoveSpeed, RoadMovement.RoadMoveSpeed, PowerMove.PowerMoveSpeed, MoveTexture.scrollSpeed));
    }

    [Fact]
    public void SteeringTapGlidesOneLaneHoldSteersAndReleaseSnaps()
    {
        Fresh();
        Load("GamePlay");
        Run("tap right");
        // A single tap starts a glide, so after one frame the car is between lanes; ten frames
        // later it has settled at 3.01.
        Assert.InRange(Car.position.x, 0.1f, 2.9f);
        Frames(10);
        Assert.Equal(3.01f, Car.position.x);

        // Holding left for 0.1 seconds and releasing leaves the car exactly on the -3 lane.
        Run("hold left 0.1");
        Assert.Equal(-3f, Car.position.x);
        Run("tap left");
        Frames(10);
        Assert.Equal(-6f, Car.position.x);

        // A touch during a glide cancels it with its target lane, so a later glide goes one lane.
        Run("tap right", "tap left");
        Frames(10);
        // The car is put back in the centre after the cancelled glide, so the next tap's result is
        // measured from a known lane.
        Car.position = new Vector3(0, 2, 0);
        Run("tap right");
        Frames(10);
        Assert.Equal(3.01f, Car.position.x);

        // A finger held still steers as a moving one does.
        Vector2 left = new Vector2(Screen.width / 4, Screen.height / 2);
        // The touch is on the left quarter of the screen and has three Stationary frames between
        // Began and Ended. It must move the car one lane left, from 0 to -3.
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Stationary, TouchPhase.Stationary, TouchPhase.Ended })
        {
            Engine.Touch(phase, left);
            Frames(1);
        }
        Assert.Equal(-3f, Car.position.x);

        // Pressing a button shrinks it to 0.9 and releasing restores 1. The right button is
        // mirrored, so its x scale is negative.
        Run("click CarController.PointerDownLeft", "click CarController.PointerDownRight");
        Assert.Equal(0.9f, Find("LeftButton").transform.localScale.x);
        Assert.Equal(-0.9f, Find("RightButton").transform.localScale.x);
        Run("click CarController.PointerUpLeft", "click CarController.PointerUpRight");
        Assert.Equal(1f, Find("LeftButton").transform.localScale.x);
        Assert.Equal(-1f, Find("RightButton").transform.localScale.x);
    }

    [Fact]
    public void TrafficComesAtThePlayerInFiveLanesAndIsRemovedBehind()
    {
        Fresh();
        Load("GamePlay");
        Run("wait 5");
        var traffic = Engine.Objects.Where(o => o.GetComponent<EnemyCarMove>() != null).ToList();
        // After five seconds there are at least four cars, each in one of the five lanes, across
        // at least three distinct lanes.
        Assert.True(traffic.Count >= 4);
        Assert.All(traffic, o => Assert.Contains(o.transform.position.x, new[] { -6f, -3f, 0f, 3f, 6f }));
        Assert.True(traffic.Select(o => o.transform.position.x).Distinct().Count() >= 3);
        float z = traffic[0].transform.position.z;
        Frames(1);
        // One frame moves a car 2 units toward the player, to three decimal places.
        Assert.Equal(z - 2, traffic[0].transform.position.z, 3);

        // A car placed at z -9, behind the player, must be gone within two frames.
        GameObject behind = Enemy(0, 6, -9);
        Frames(2);
        Assert.DoesNotContain(behind, Engine.Objects);

        Run("wait 2.5");
        // After 2.5 more seconds there is exactly one nitro, and it sits in a lane.
        GameObject nos = Engine.Objects.Single(o => o.name == "Nos(Clone)");
        Assert.Contains(nos.transform.position.x, new[] { -6f, -3f, 0f, 3f, 6f });
    }

    [Fact]
    public void CrashCostsASecondPushesTrafficBackAndShakesTheCameraOnce()
    {
        Fresh();
        Load("GamePlay");
        Quiet();
        Enemy(0, 0, 4);
        Frames(1);
        // A crash takes the timer from 25 to 24 and sets traffic speed to -15, so the cars move
        // backward. It spawns one crash effect and one pop-up.
        Assert.Equal(24, TimerBar.waitTime);
        Assert.Equal(-15, EnemyCarMove.CarMoveSpeed);
        Assert.Equal(1, Count("CrashEffect"));
        Assert.Equal(1, Count("CrashPopUp"));
        Animator camera = Find("Main Camera").GetComponent<Animator>();
        Assert.Equal("CameraAnimation", camera.state);
        // The camera's state is cleared here, so a null state a second later shows the shake is
        // not replayed; by then traffic has sped up to 60.
        camera.state = null;
        Run("wait 1");
        Assert.Null(camera.state);
        Assert.Equal(60, EnemyCarMove.CarMoveSpeed);
    }

    [Fact]
    public void HitsShoveThePlayerAndTheEnemyByALane()
    {
        Fresh();
        Load("GamePlay");
        Quiet();
        // An enemy straight ahead in the centre lane shoves the car one lane right, to 3.
        Enemy(0, 0, 4);
        Frames(1);
        Assert.Equal(3, Car.position.x);

        Quiet();
        // The car sits slightly left of centre and the enemy is in the -3 lane, so the car is
        // shoved to -3 and the enemy to -6. The next case mirrors this on the right.
        Car.position = new Vector3(-0.75f, 2, 0);
        GameObject enemy = Enemy(0, -3, 0);
        Frames(1);
        Assert.Equal(-3, Car.position.x);
        Assert.Equal(-6, enemy.transform.position.x);

        Quiet();
        Car.position = new Vector3(0.75f, 2, 0);
        enemy = Enemy(0, 3, 0);
        Frames(1);
        Assert.Equal(3, Car.position.x);
        Assert.Equal(6, enemy.transform.position.x);

        Quiet();
        // The enemy is in the outer lane at 6, so it has no lane left to go to. It switches to
        // EnemyCarMoveUp while the car takes x = 6.
        Car.position = new Vector3(3.75f, 2, 0);
        enemy = Enemy(0, 6, 0);
        Frames(1);
        Assert.Equal(6, Car.position.x);
        Assert.True(enemy.GetComponent<EnemyCarMoveUp>().enabled);

        Quiet();
        // Two cars placed 2 units apart in the same lane must both be carried more than 15 units
        // forward in one frame.
        GameObject first = Enemy(0, -6, 200), second = Enemy(1, -6, 202);
        Frames(1);
        Assert.True(first.transform.position.z > 215 && second.transform.position.z > 217);
    }

    [Fact]
    public void CoinAddsTwoAndPlaysItsSoundAndEffects()
    {
        Fresh();
        Load("GamePlay");
        Quiet();
        GameObject prefab = Object.FindObjectOfType<CoinGenrator>().coin[0];
        GameObject coin = Ahead(prefab);
        Frames(2);
        // The score text has a leading space. The coin is removed and its sound, effect and pop-up
        // each play once.
        Assert.Equal(" 2", Text("ScoreManager"));
        Assert.DoesNotContain(coin, Engine.Objects);
        AudioSource sound = Find("CoinGenrator").GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Assert.Equal("coin", sound.clip.name);
        Assert.Equal(1, Count("CoinEffect"));
        Assert.Equal(1, Count("CoinPopUp"));

        // A coin that the front and a corner of the car reach together counts once.
        Ahead(prefab, 0.5f);
        Frames(2);
        Assert.Equal(" 4", Text("ScoreManager"));
    }

    [Fact]
    public void ThreeNitrosBoostSoHitCarsFlyOffAndCountForTenSeconds()
    {
        Fresh();
        PlayerPrefs.SetInt("missionno", 2);
        Load("GamePlay");
        Quiet();
        // The wait lets the nitro slots show before the first pickup.
        Run("wait 2");
        GameObject nos = Find("NosGenrator").GetComponent<NosGenrator>().Nos;
        Ahead(nos);
        Frames(2);
        // Each pickup lights the next NosImage_ slot, removes the pickup and hides a NosImage
        // slot.
        Assert.True(Find("NosImage_1").activeSelf);
        Assert.Equal(0, Count("Nos"));
        Assert.False(Find("NosImage1").activeSelf);
        // One that the front and a corner of the car reach together counts once.
        Ahead(nos, 0.5f);
        Frames(2);
        Assert.True(Find("NosImage_2").activeSelf);
        Ahead(nos);
        Frames(2);
        // The third nitro starts the boost: the bar and particles turn on, the nitro generator
        // turns off and the third slot's image is cleared.
        Assert.True(Find("NosBar").activeSelf && Find("NosParticle").activeSelf);
        Assert.False(Find("NosGenrator").GetComponent<NosGenrator>().enabled);
        Assert.False(Find("NosImage_3").activeSelf);

        // A bus hit during the boost flies up and to the side with EnemyCarMoveUp. It counts as a
        // vehicle and as a bus, and the car stays in its lane.
        GameObject bus = Enemy(15, 0, 6);
        Frames(10);
        Assert.True(bus.GetComponent<EnemyCarMoveUp>().enabled);
        Assert.True(bus.transform.position.y > 3);
        Assert.True(bus.transform.position.x > 9);
        Assert.Equal(1, EnemyCarMove.noOfDestroyVehicle);
        Assert.Equal(1, EnemyCarMove.noOfDestroyBus);
        Assert.Equal(0f, Car.position.x);
        // After ten seconds the boost is over: the count is 0, the bar is off and the generator is
        // back on.
        Run("wait 10");
        Assert.Equal(0, NosController.nosPickupValue);
        Assert.False(Find("NosBar").activeSelf);
        Assert.True(Find("NosGenrator").GetComponent<NosGenrator>().enabled);
    }

    [Fact]
    public void DynamiteLastsSevenSecondsAndHitCarsExplode()
    {
        Fresh();
        PlayerPrefs.SetInt("missionno", 3);
        Load("GamePlay");
        Quiet();
        // One dynamite sets the count to 1, removes the pickup and turns on the bar and particles.
        Ahead(Find("DinamiteGenrator").GetComponent<NosGenrator>().Nos);
        Frames(2);
        Assert.Equal(1, DinamiteController.DinamitePickupValue);
        Assert.Equal(0, Count("Dinamite"));
        Assert.True(Find("DinamiteBar").activeSelf && Find("DinamiteParticle").activeSelf);

        // A truck hit while dynamite is active switches to EnemyCarMoveUp2. It spawns one
        // explosion effect, counts as a vehicle and as a truck, and is thrown past x = 12.
        GameObject truck = Enemy(19, 0, 6);
        Frames(2);
        Assert.True(truck.GetComponent<EnemyCarMoveUp2>().enabled);
        Assert.Equal(1, Count("DinamiteEffect"));
        Assert.Equal(1, EnemyCarMove.noOfDestroyVehicle);
        Assert.Equal(1, EnemyCarMove.noOfDestroyTruck);
        Frames(2);
        Assert.True(truck.transform.position.x > 12);
        Run("wait 7");
        Assert.Equal(0, DinamiteController.DinamitePickupValue);
        Assert.False(Find("DinamiteBar").activeSelf || Find("DinamiteParticle").activeSelf);
    }

    [Fact]
    public void DistanceCountsFromTwoSecondsLapsResetAndLaneMissionsCountInTheirLane()
    {
        Fresh();
        PlayerPrefs.SetInt("missionno", 4);
        DistanceManager.CenterLaneDistance = 500;
        Load("GamePlay");
        Quiet();
        // Before two seconds nothing is counted: the text is empty and the centre-lane distance is
        // still 500.
        Run("wait 1.9");
        Assert.Equal("", Text("DistanceText"));
        Assert.Equal(500, DistanceManager.CenterLaneDistance);
        Run("wait 1");
        // After about 0.9 seconds of counting, both the shown distance (up from -1000) and the
        // centre-lane remainder (down from 500) have moved by roughly 30 to 40.
        Assert.InRange(float.Parse(Text("DistanceText").Replace(" m", "")), -970, -960);
        Assert.StartsWith("Total Distance: 3", Text("totalDistanceText"));
        Assert.InRange(DistanceManager.CenterLaneDistance, 460, 470);
        float centerLane = DistanceManager.CenterLaneDistance;

        // In the 3 lane, the centre-lane mission distance must stay as it is.
        Car.position = new Vector3(3, 2, 0);
        Run("wait 1");
        Assert.Equal(centerLane, DistanceManager.CenterLaneDistance);

        Vector3 marker = Find("DistanceMovingCar").transform.position;
        DistanceManager distance = Object.FindObjectOfType<DistanceManager>();
        // A distance of -0.5 is close to zero. On the next frame it resets to -1000, which is a
        // new lap, and the progress marker moves left.
        distance.distance = -0.5f;
        Frames(1);
        Assert.Equal(-1000, distance.distance);
        Assert.True(Find("DistanceMovingCar").transform.position.x < marker.x);
    }

    [Fact]
    public void LapsShowTheLevelRefillTheTimerAndWarnOnceAtFiveSeconds()
    {
        Fresh();
        Load("GamePlay");
        Quiet();
        Transform endPoint = Find("EndPoint").transform;
        // Moving the end point just ahead of the car counts as a lap, showing LEVEL 2 and setting
        // the timer to 25.
        endPoint.position = new Vector3(0, 1.25f, 0.5f);
        Frames(1);
        Assert.Equal("LEVEL 2", Text("levelText"));
        Assert.True(Find("levelText").activeSelf);
        Assert.Equal(25, TimerBar.waitTime);

        Run("wait 2");
        Assert.False(Find("levelText").activeSelf);
        // A fill of 0.2 of 25 seconds is 5 seconds left, which starts the warning. Pausing it
        // checks that the next frame does not start it again.
        Find("TimerBar").GetComponent<UnityEngine.UI.Image>().fillAmount = 0.2f;
        Frames(1);
        AudioSource warning = endPoint.GetComponent<AudioSource>();
        Assert.True(warning.isPlaying);
        warning.Pause();
        Frames(1);
        Assert.False(warning.isPlaying);

        endPoint.position = new Vector3(0, 1.25f, 0.5f);
        Frames(1);
        // The second lap refills the bar to 1 with a 27.9 to 28 second timer. A fill of 0.1 then
        // leaves about 2.8 seconds, so the warning plays again on this lap.
        Assert.Equal("LEVEL 3", Text("levelText"));
        Assert.InRange(TimerBar.waitTime, 27.9f, 28f);
        Assert.Equal(1, Fill("TimerBar"));
        Frames(1);
        Find("TimerBar").GetComponent<UnityEngine.UI.Image>().fillAmount = 0.1f;
        Frames(1);
        Assert.True(warning.isPlaying);
        Run("wait 0.5");
        // Half a second later the end point is back far down the road, between z 880 and 900.
        Assert.InRange(endPoint.position.z, 880, 900);
    }

    [Fact]
    public void BillboardsPassAndEffectsRemoveThemselves()
    {
        Fresh();
        Load("GamePlay");
        // By 3.1 seconds a billboard exists. It moves toward the player each frame and is removed
        // within two frames once behind, at z -9.
        Run("wait 3.1");
        GameObject billBoard = Engine.Objects.First(o => o.name == "BillBoard(Clone)");
        float z = billBoard.transform.position.z;
        Frames(1);
        Assert.True(billBoard.transform.position.z < z);
        billBoard.transform.position = new Vector3(15, 0, -9);
        Frames(2);
        Assert.DoesNotContain(billBoard, Engine.Objects);
        // A road piece at z -199 is moved back up the road, to between 190 and 200.
        Find("Road1").transform.position = new Vector3(0, 0, -199);
        Frames(1);
        Assert.InRange(Find("Road1").transform.position.z, 190, 200);

        Quiet();
        EnemyCarMove enemy = Object.FindObjectOfType<EnemyCarGenrator>().EnemyCar[0].GetComponent<EnemyCarMove>();
        // All three effects are taken from the first traffic prefab and placed once each. The
        // pop-up is gone by 0.5 seconds and the dynamite effect by 2 seconds, and the crash effect
        // lasts until 3 seconds.
        foreach (GameObject effect in new[] { enemy.collideEffect1, enemy.collideEffect2, enemy.DinamiteEffect })
            Object.Instantiate(effect, new Vector3(0, 3, 0), Quaternion.identity);
        Frames(1);
        Assert.Equal(3, Count("CrashEffect") + Count("CrashPopUp") + Count("DinamiteEffect"));
        Run("wait 0.5");
        Assert.Equal(0, Count("CrashPopUp"));
        Run("wait 1.5");
        Assert.Equal(0, Count("DinamiteEffect"));
        Assert.Equal(1, Count("CrashEffect"));
        Run("wait 1");
        Assert.Equal(0, Count("CrashEffect"));
    }
}
