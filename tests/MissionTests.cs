/*
 * Covers missions on the tracks, each track saving its mission number under its own key
 * (missionno, missionno2 or missionno3). It checks the mission texts and popups shown on load,
 * completion when a count reaches its target, and the wrap from mission 10 back to mission 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MissionTests
{
    [Fact]
    public void MissionOneShowsItsPopupAndCompletesAtTwoHundredVehicles()
    {
        Fresh();
        Load("GamePlay");
        Assert.Equal("Mission: 1", Text("MissionNoText"));
        Assert.Equal("Destroy Vehicles: 0/200", Text("DestroyVehicleText"));
        Assert.False(Find("DestroyBusText").GetComponent<Text>().enabled);
        Assert.True(Find("missionPopUpText").activeSelf);
        Assert.Equal("Mission: 1", Text("missionPopUpText"));
        Run("wait 2");
        Assert.False(Find("missionPopUpText").activeSelf);

        // 199 destroyed vehicles leave the saved number at 0, while 200 completes mission 1 and
        // saves 2, which the texts show as Mission: 2 with the bus target 0/15.
        EnemyCarMove.noOfDestroyVehicle = 199;
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("missionno"));
        EnemyCarMove.noOfDestroyVehicle = 200;
        Frames(1);
        Assert.Equal(2, PlayerPrefs.GetInt("missionno"));
        // The leading space is part of the expected score text.
        Assert.Equal(" 250", Text("ScoreManager"));
        Assert.Equal("Mission: 2", Text("MissionNoText"));
        Assert.Equal("Destroy Bus: 0/15", Text("DestroyBusText"));
        Assert.False(Find("DestroyVehicleText").GetComponent<Text>().enabled);
        Assert.Equal("Mission: 2", Text("missionPopUpText"));
    }

    [Fact]
    public void LaneMissionShowsItsArrowForFourSeconds()
    {
        Fresh();
        // A saved 4 gives the center-lane mission; the distance is set before loading so that its
        // text reads 500.
        PlayerPrefs.SetInt("missionno", 4);
        DistanceManager.CenterLaneDistance = 500;
        Load("GamePlay");
        Assert.True(Find("ArrowAnimationCenter").activeSelf);
        Assert.Equal("Center Lane Dist: 500", Text("CenterLaneText"));
        // The arrow is still shown at 3.9 seconds and is gone, together with the popup, by 4.1.
        Run("wait 3.9");
        Assert.True(Find("ArrowAnimationCenter").activeSelf);
        Run("wait 0.2");
        Assert.False(Find("ArrowAnimationCenter").activeSelf || Find("missionPopUpText").activeSelf);
    }

    [Fact]
    public void MissionTenWrapsToOneAndEachTrackKeepsItsOwnKey()
    {
        Fresh();
        // A saved 10 gives the 250-coin mission; reaching 250 saves 0, which shows as Mission: 1.
        PlayerPrefs.SetInt("missionno", 10);
        Load("GamePlay");
        Assert.Equal("Get 250 Coins: 0/250", Text("Get250CoinsText"));
        ScoreManager.scoreCount = 250;
        Frames(2);
        Assert.Equal(0, PlayerPrefs.GetInt("missionno"));
        Assert.Equal("Mission: 1", Text("MissionNoText"));

        // GamePlay2 and GamePlay3 save progress under their own keys, leaving missionno at 0.
        foreach (var (track, key) in new[] { ("GamePlay2", "missionno2"), ("GamePlay3", "missionno3") })
        {
            Load(track);
            EnemyCarMove.noOfDestroyVehicle = 200;
            Frames(1);
            Assert.Equal(2, PlayerPrefs.GetInt(key));
            Assert.Equal("Mission: 2", Text("MissionNoText"));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("missionno"));
    }
}
