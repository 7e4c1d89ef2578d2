/*
 * Checks the game-over flow on the tracks by driving scenes through Play's helpers, then reading
 * static game fields, PlayerPrefs and object states. An empty timer bar stops the moving parts and
 * shows the game-over bar. Later it shows the score panel with an interstitial ad, and then it
 * stops time. The panel's buttons lead to a continue panel, a video-gated resume, a replay or the
 * menu. Static fields such as GameOverSlider.counter outlive scenes, so the tests set them before
 * relying on them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameOverTests
{
    [Fact]
    public void TimeOutStopsTheWorldThenShowsTheRunAndStopsTime()
    {
        Fresh();
        // The counter is static, so it is set here rather than left at whatever an earlier test
        // produced.
        GameOverSlider.counter = 0;
        Load("GamePlay");
        Run("wait 3");
        ScoreManager.totalPoints = 8;
        EnemyCarMove.noOfDestroyVehicle = 2;
        // Emptying the bar is what ends the run: one frame later the speeds are stopped, the
        // game-over bar shows and audio is paused, but the score panel is still hidden.
        Find("TimerBar").GetComponent<Image>().fillAmount = 0;
        Frames(1);
        Assert.Equal(0, TrackMovement.trackMoveSpeed + RoadMovement.RoadMoveSpeed + PowerMove.PowerMoveSpeed + MoveTexture.scrollSpeed + EndPointMove.EndPointMoveSpeed);
        Assert.Equal(-30, EnemyCarMove.CarMoveSpeed);
        Assert.True(Find("gameOverBar").activeSelf);
        Assert.False(Find("PauseButton").activeSelf);
        Assert.True(AudioListener.pause);
        Assert.False(Find("GameOverPanel").activeSelf);

        // The score panel and the interstitial ad come within a further 1.6 seconds.
        Assert.Contains("Interstitial ad shown", Printed(() => Run("wait 1.6")));
        Assert.True(Find("GameOverPanel").activeSelf);
        Assert.Equal("1", Text("LevelTextScore"));
        Assert.Equal("8", Text("CoinTextScore"));
        Assert.Equal("2", Text("DestroyVehicleTextScore"));
        // The best distance is the run's total divided by 1000 and printed with the "F" format; on
        // a fresh run best equals total, so 1234.5 gives 1.2345, shown as "1.23 KM" in a culture
        // with two decimal digits.
        float best = DistanceManager.totalDistance / 1000;
        Assert.Equal(best.ToString("F") + " KM", Text("TotalDistanceTextScore"));
        Assert.Equal(best.ToString("F") + " KM", Text("BestDistanceTextScore"));
        Assert.Equal(best, PlayerPrefs.GetFloat("BestDistanceScore"));
        // Time still runs when the panel opens and stops about a second later.
        Assert.Equal(1, Time.timeScale);
        Run("wait 1");
        Assert.Equal(0, Time.timeScale);

        // With the counter at 3 and video available, replaying and timing out again plays a Vungle
        // video ad, and the counter returns to 0.
        GameOverSlider.counter = 3;
        Run("video on", "click GameOverManager1.REPLAY");
        Assert.Contains("Vungle video ad played", Printed(TimeOut));
        Assert.Equal(0, GameOverSlider.counter);
    }

    [Fact]
    public void GameOverButtons()
    {
        Fresh();
        Load("GamePlay2");
        TimeOut();
        // Without video available, WATCHVIDEO only shows the connection error; BACK hides it along
        // with the continue panel.
        Run("click GameOverManager2.CONTINUE");
        Assert.True(Find("ContinuePanel").activeSelf);
        Run("click GameOverManager2.WATCHVIDEO");
        Assert.True(Find("connectionErrorText").activeSelf);
        Run("click GameOverManager2.BACK");
        Assert.False(Find("ContinuePanel").activeSelf || Find("connectionErrorText").activeSelf);

        // With video on, watching the video clears every game-over screen and refills the timer
        // bar, yet time stays at 0 until CONTINUETOPLAY is clicked.
        Run("video on", "click GameOverManager2.CONTINUE", "click GameOverManager2.WATCHVIDEO");
        Assert.False(Find("ContinuePanel").activeSelf || Find("GameOverPanel").activeSelf || Find("gameOverBar").activeSelf);
        Assert.True(Find("ContinueToPLayButton").activeSelf);
        Assert.Equal(1, Fill("TimerBar"));
        Assert.Equal(0, Time.timeScale);

        Find("EndPoint").transform.position = new Vector3(0, 1.25f, 830);
        Run("click GameOverManager2.CONTINUETOPLAY");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(28, TimerBar.waitTime);
        // On GamePlay2 each resumed speed is 20 larger in size than the GamePlay values in the
        // third test (-100 against -80, 80 against 60), the end point stays at -34, and the timer
        // restarts at 28 rather than 30.
        Assert.Equal((-100, -120, 80, -80, -34), (TrackMovement.trackMoveSpeed, RoadMovement.RoadMoveSpeed, EnemyCarMove.CarMoveSpeed, PowerMove.PowerMoveSpeed, EndPointMove.EndPointMoveSpeed));
        Assert.True(Find("PauseButton").activeSelf && DistanceManager.distanceReduce);
        Assert.False(Find("ContinueToPLayButton").activeSelf || AudioListener.pause);

        // REPLAY reloads the same track, and HOME goes to Menu with time running again.
        Run("click GameOverManager2.REPLAY");
        Assert.Equal("GamePlay2", Engine.SceneName);
        Run("click GameOverManager2.HOME");
        Assert.Equal("Menu", Engine.SceneName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ContinueResumesWithThirtySecondsAndTheBaseSpeeds()
    {
        Fresh();
        Load("GamePlay");
        TimeOut();
        // Set to 2 so the test can see Continue clear it back to 0.
        NosController.nosPickupValue = 2;
        Assert.Contains("Continue", Printed(() => Run("click ContinueManager.Continue")));
        Assert.Equal(30, TimerBar.waitTime);
        Assert.Equal(1, Time.timeScale);
        // The range allows the bar to have drained slightly by the time it is read.
        Assert.InRange(Fill("TimerBar"), 0.99f, 1);
        Assert.Equal(0, NosController.nosPickupValue);
        Assert.Equal((-80, -100, 60, -60, -34, 1), (TrackMovement.trackMoveSpeed, RoadMovement.RoadMoveSpeed, EnemyCarMove.CarMoveSpeed, PowerMove.PowerMoveSpeed, EndPointMove.EndPointMoveSpeed, EnemyCarGenrator.delayTimer));
        Assert.False(Find("GameOverPanel").activeSelf || Find("gameOverBar").activeSelf);
    }
}
