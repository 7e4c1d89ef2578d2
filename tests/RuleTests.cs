/*
 * Checks the game's rules on the three gameplay scenes through the Play helpers. Each case starts
 * from Fresh and loads a track with a fixed random seed, and most then call Quiet so that only the
 * objects the test places reach the car. The test then sets the scripts' static fields or
 * PlayerPrefs, runs frames or timed commands, and reads the same statics or scene objects back.
 * Because that state outlives a scene, every loop iteration calls Fresh again. Each track keeps
 * its mission number under its own key: "missionno", "missionno2" or "missionno3".
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

public class RuleTests
{
    [Fact]
    public void FullNitroHoldsOffTheTimeOutOnEveryTrackAndDynamiteOnlyOnTheFirst()
    {
        // Each tuple pairs a track with whether dynamite alone keeps the game-over bar hidden once
        // the timer is empty; only the first track expects that it does.
        foreach (var (track, dynamiteHolds) in new[] { ("GamePlay", true), ("GamePlay2", false), ("GamePlay3", false) })
        {
            Fresh();
            Load(track);
            Quiet();
            // Three nitros and an empty timer in the same frame check that a full nitro keeps the
            // game-over bar from showing.
            NosController.nosPickupValue = 3;
            Find("TimerBar").GetComponent<Image>().fillAmount = 0;
            Frames(1);
            Assert.False(Find("gameOverBar").activeSelf);
            // Nitro is cleared before dynamite is set, so the next frame tests dynamite on its
            // own.
            NosController.nosPickupValue = 0;
            DinamiteController.DinamitePickupValue = 1;
            Frames(1);
            Assert.Equal(dynamiteHolds, !Find("gameOverBar").activeSelf);
        }
    }

    [Fact]
    public void ADynamiteSoonAfterAnotherLastsItsOwnSevenSecondsOnEveryTrack()
    {
        foreach (string track in new[] { "GamePlay", "GamePlay2", "GamePlay3" })
        {
            Fresh();
            Load(track);
            Quiet();
            // The dynamite generator uses a NosGenrator component, so its prefab is read from that
            // component's Nos field.
            GameObject dinamite = Find("DinamiteGenrator").GetComponent<NosGenrator>().Nos;
            Ahead(dinamite);
            // 7.5 seconds is past the first pickup's seven seconds, so its bar must already be
            // off.
            Run("wait 7.5");
            Assert.False(Find("DinamiteBar").activeSelf);
            Ahead(dinamite);
            Run("wait 6");
            // Six seconds after the second pickup, the count is 1 rather than a sum and the bar is
            // still on.
            Assert.Equal(1, DinamiteController.DinamitePickupValue);
            Assert.True(Find("DinamiteBar").activeSelf);
        }
    }

    [Fact]
    public void CrashesShortenTheTimerDownToTwoSeconds()
    {
        Fresh();
        Load("GamePlay");
        Quiet();
        // Starting from 3 seconds, the first crash must leave the timer at 2, not 2 minus a
        // second.
        TimerBar.waitTime = 3;
        Enemy(0, 0, 4);
        Frames(1);
        Assert.Equal(2, TimerBar.waitTime);
        // The first hit shoves the car out of the centre lane, so it is put back there for the
        // second enemy to reach it.
        Car.position = new Vector3(0, 2, 0);
        Enemy(0, 0, 4);
        Frames(1);
        Assert.Equal(2, TimerBar.waitTime);
    }

    [Fact]
    public void EachLevelHasItsLapBonus()
    {
        Fresh();
        Load("GamePlay");
        Quiet();
        Transform endPoint = Find("EndPoint").transform;
        // For each level, 25 seconds with a fill of 0.04 leaves 1 second on the bar. The expected
        // range is the bonus plus just under that second.
        foreach (var (level, bonus) in new[] { (3, 21f), (4, 19f), (5, 21.5f), (6, 21f) })
        {
            EndPointPosition.levelNo = level;
            TimerBar.waitTime = 25;
            Find("TimerBar").GetComponent<Image>().fillAmount = 0.04f;
            // At z -0.5 the end point sits just behind the car, which counts as a lap. Moving it
            // to -6 afterwards lets the next iteration's placement count as a new crossing.
            endPoint.position = new Vector3(0, 1.25f, -0.5f);
            Frames(1);
            Assert.InRange(TimerBar.waitTime, bonus + 0.9f, bonus + 1);
            Assert.Equal("LEVEL " + (level + 1), Text("levelText"));
            endPoint.position = new Vector3(0, 1.25f, -6);
            Frames(1);
        }
    }

    [Fact]
    public void ThreeLapsCompleteMissionNineOnlyWithoutAHit()
    {
        // A single crash before the three laps must keep mission 9 from advancing to 10, while the
        // lap count still reaches 3.
        foreach (bool hit in new[] { false, true })
        {
            Fresh();
            PlayerPrefs.SetInt("missionno", 9);
            Load("GamePlay");
            Quiet();
            if (hit)
            {
                Enemy(0, 0, 4);
                Frames(1);
            }
            Transform endPoint = Find("EndPoint").transform;
            for (int lap = 0; lap < 3; lap++)
            {
                endPoint.position = new Vector3(0, 1.25f, -0.5f);
                Frames(1);
                endPoint.position = new Vector3(0, 1.25f, -6);
                Frames(1);
            }
            Assert.Equal(3, EndPointPosition.levelCount);
            Assert.Equal(hit ? 9 : 10, PlayerPrefs.GetInt("missionno"));
        }
    }

    [Fact]
    public void EachMissionCompletesAtItsGoalAndMovesOn()
    {
        Fresh();
        PlayerPrefs.SetInt("missionno", 2);
        // All lane distances start at 100, so no lane mission can finish before its goal action
        // sets that lane to 0.
        DistanceManager.CenterLaneDistance = DistanceManager.LeftLaneDistance = DistanceManager.RightLaneDistance = 100;
        DistanceManager.LeftCenterLaneDistance = DistanceManager.RightCenterLaneDistance = 100;
        Load("GamePlay");
        Quiet();
        Action[] goals =
        {
            () => EnemyCarMove.noOfDestroyBus = 15, () => EnemyCarMove.noOfDestroyTruck = 15,
            () => DistanceManager.CenterLaneDistance = 0, () => DistanceManager.LeftLaneDistance = 0,
            () => DistanceManager.RightLaneDistance = 0, () => DistanceManager.LeftCenterLaneDistance = 0,
            () => DistanceManager.RightCenterLaneDistance = 0,
        };
        // goals[mission - 2] matches missions 2 to 8 in order: buses, trucks, then the centre,
        // left, right, left-centre and right-centre lanes. Each mission must hold until its goal
        // is met and then move on by one.
        for (int mission = 2; mission <= 8; mission++)
        {
            Frames(1);
            Assert.Equal(mission, PlayerPrefs.GetInt("missionno"));
            goals[mission - 2]();
            Frames(1);
            Assert.Equal(mission + 1, PlayerPrefs.GetInt("missionno"));
        }
    }

    [Fact]
    public void LaneMissionsCountOnlyInTheirLane()
    {
        // Each tuple holds a second-track mission, the x of its lane and a getter for that lane's
        // remaining distance.
        foreach (var (mission, x, distance) in new (int, float, Func<float>)[]
        {
            (5, -6, () => DistanceManager.LeftLaneDistance), (6, 6, () => DistanceManager.RightLaneDistance),
            (7, -3, () => DistanceManager.LeftCenterLaneDistance), (8, 3, () => DistanceManager.RightCenterLaneDistance),
        })
        {
            Fresh();
            DistanceManager.LeftLaneDistance = DistanceManager.RightLaneDistance = 100;
            DistanceManager.LeftCenterLaneDistance = DistanceManager.RightCenterLaneDistance = 100;
            PlayerPrefs.SetInt("missionno2", mission);
            Load("GamePlay2");
            Quiet();
            // Distance only counts after two seconds. The next second in the centre lane must
            // leave this lane's figure unchanged, and a second in the lane must cut it by 35 to
            // 36.
            Run("wait 2");
            float before = distance();
            Run("wait 1");
            Assert.Equal(before, distance());
            Car.position = new Vector3(x, 2, 0);
            Run("wait 1");
            Assert.InRange(before - distance(), 35, 36);
        }
    }

    [Fact]
    public void TheCoinMissionCountsFromItsFirstCoin()
    {
        Fresh();
        PlayerPrefs.SetInt("missionno3", 10);
        Load("GamePlay3");
        Quiet();
        // A preset score of 40 is discarded: after the first coin the count is 2, and after the
        // second it is 4, as the mission text shows.
        ScoreManager.scoreCount = 40;
        GameObject coin = Object.FindObjectOfType<CoinGenrator>().coin[0];
        Ahead(coin);
        Frames(2);
        Assert.Equal(2, ScoreManager.scoreCount);
        Ahead(coin);
        Frames(2);
        Assert.Equal(4, ScoreManager.scoreCount);
        Assert.Equal("Get 250 Coins: 4/250", Text("Get250CoinsText"));
    }

    [Fact]
    public void SteeringStopsAtTheRoadsEdges()
    {
        Fresh();
        Load("GamePlay");
        Quiet();
        // x = 6 and x = -6 are the outer lanes, so a tap toward the edge must leave the car where
        // it is after five frames.
        Car.position = new Vector3(6, 2, 0);
        Run("tap right");
        Frames(5);
        Assert.Equal(6f, Car.position.x);
        Car.position = new Vector3(-6, 2, 0);
        Run("tap left");
        Frames(5);
        Assert.Equal(-6f, Car.position.x);
    }

    [Fact]
    public void ABestDistanceIsKeptUntilBeatenAndReplayFallsBackToTheFirstTrack()
    {
        Fresh();
        // Timing out on the second track without beating the stored 100 km keeps both the saved
        // value and its text.
        PlayerPrefs.SetFloat("BestDistanceScore", 100);
        Load("GamePlay2");
        TimeOut();
        Assert.Equal("100.00 KM", Text("BestDistanceTextScore"));
        Assert.Equal(100, PlayerPrefs.GetFloat("BestDistanceScore"));
        // With SceneNumber set to 0, replay must load the first track.
        MenuManager.SceneNumber = 0;
        Run("click GameOverManager2.REPLAY");
        Assert.Equal("GamePlay", Engine.SceneName);
    }
}
