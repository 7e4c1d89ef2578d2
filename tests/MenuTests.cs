/*
 * Exercises the menu scene and what it shares with the tracks through PlayerPrefs. It checks the
 * coin and destroyed-vehicle totals, which each finished run adds to. It checks the two music mute
 * choices, which persist onto the tracks. It also covers the option, help and coin panels, and the
 * buttons that load scenes, open a link or quit. Several scenes are loaded in turn within one
 * test, so a value saved on one scene is checked on the next.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MenuShowsSavedTotalsAddingEachRunOnce()
    {
        Fresh();
        PlayerPrefs.SetFloat("point", 100);
        PlayerPrefs.SetFloat("DestroyVehiclePoint", 5);
        Load("Menu");
        Assert.Equal("100", Text("coinText"));
        Assert.Equal("5", Text("destroyText"));
        // Each run adds its coins and half as many destroyed vehicles: 100 + 10 + 6 = 116 coins
        // and 5 + 5 + 3 = 13 vehicles.
        foreach (var (track, home, coins) in new[] { ("GamePlay", "GameOverManager1.HOME", 10), ("GamePlay3", "GameOverManager3.HOME", 6) })
        {
            Load(track);
            ScoreManager.totalPoints = coins;
            EnemyCarMove.noOfDestroyVehicle = coins / 2;
            TimeOut();
            Run("click " + home);
        }
        Assert.Equal("116", Text("coinText"));
        Assert.Equal("13", Text("destroyText"));
        // Reloading the menu leaves both totals as they were, so a run is counted once and not
        // again on each menu load.
        Load("Menu");
        Assert.Equal("116", Text("coinText"));
        Assert.Equal("13", Text("destroyText"));
    }

    [Fact]
    public void MusicMutesAreSavedAndFollowedOnTheTrack()
    {
        Fresh();
        Load("Menu");
        // Muting background music saves 1 under MuteBackgroundMusic and disables the camera's
        // audio source; muting game music mutes the MenuManager's source; the on and off icons
        // swap.
        Run("click MenuManager.MuteBackgroundMusic", "click MenuManager.MuteGameMusic");
        Assert.Equal(1, PlayerPrefs.GetInt("MuteBackgroundMusic"));
        Assert.False(Find("Main Camera").GetComponent<AudioSource>().enabled);
        Assert.True(Find("MenuManager").GetComponent<AudioSource>().mute);
        Assert.True(Find("backgroundMusicOff").activeSelf);
        Assert.False(Find("backgroundMusicOn").activeSelf);

        // The saved choices carry into GamePlay: the camera's source stays disabled, and an enemy
        // car spawned there has its source muted.
        Load("GamePlay");
        GameObject enemy = Enemy(0, 0, 100);
        Frames(1);
        Assert.False(Find("Main Camera").GetComponent<AudioSource>().enabled);
        Assert.True(enemy.GetComponent<AudioSource>().mute);

        Load("Menu");
        // Unmuting reverses both, and a newly spawned enemy on the track is no longer muted.
        Run("click MenuManager.UnMuteBackgroundMusic", "click MenuManager.UnMuteGameMusic");
        Assert.True(Find("Main Camera").GetComponent<AudioSource>().enabled);
        Assert.False(Find("MenuManager").GetComponent<AudioSource>().mute);
        Assert.True(Find("gameMusicOn").activeSelf);
        Load("GamePlay");
        enemy = Enemy(0, 0, 100);
        Frames(1);
        Assert.True(Find("Main Camera").GetComponent<AudioSource>().enabled);
        Assert.False(enemy.GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void OptionsAndHelpOpenAndExitClosesBoth()
    {
        Fresh();
        Load("Menu");
        Run("click MenuManager.option", "click MenuManager.Help");
        Assert.True(Find("optionPanel").activeSelf);
        Assert.True(Find("helpPanel").activeSelf);
        // The single Exit button closes both panels.
        Run("click MenuManager.Exit");
        Assert.False(Find("optionPanel").activeSelf);
        Assert.False(Find("helpPanel").activeSelf);
    }

    [Fact]
    public void PlayLoadsTheTrackLastPlayed()
    {
        Fresh();
        Load("Menu");
        // After Fresh, Play opens GamePlay; going HOME from GamePlay2 or GamePlay3 makes Play
        // reopen that track.
        Run("click MenuManager.Play");
        Assert.Equal("GamePlay", Engine.SceneName);
        Load("GamePlay2");
        Run("click GameOverManager2.HOME", "click MenuManager.Play");
        Assert.Equal("GamePlay2", Engine.SceneName);
        Load("GamePlay3");
        Run("click GameOverManager3.HOME", "click MenuManager.Play");
        Assert.Equal("GamePlay3", Engine.SceneName);
    }

    [Fact]
    public void CoinsForAVideo()
    {
        Fresh();
        Load("Menu");
        // Without video, the error text shows for a second and then hides, while the video panel
        // stays open.
        Run("click MenuManager.GetCoins", "click MenuManager.WatchVideo");
        Assert.True(Find("connectionErrorText").activeSelf);
        Run("wait 1");
        Assert.False(Find("connectionErrorText").activeSelf);
        Assert.True(Find("WatchVideoPanel").activeSelf);

        Run("video on");
        Assert.Contains("Vungle video ad played", Printed(() => Run("click MenuManager.WatchVideo")));
        // The coins panel appears between 1.5 and 2 seconds after the ad; Done then adds 500 to
        // the saved coin total, which starts from nothing here, and hides the panel.
        Run("wait 1.5");
        Assert.False(Find("getCoinsPanel").activeSelf);
        Run("wait 0.5");
        Assert.True(Find("getCoinsPanel").activeSelf);
        Assert.False(Find("WatchVideoPanel").activeSelf);
        Run("click MenuManager.GetCoinsDone");
        Assert.Equal("500", Text("coinText"));
        Assert.Equal(500, PlayerPrefs.GetFloat("point"));
        Assert.False(Find("getCoinsPanel").activeSelf);
    }

    [Fact]
    public void SelectCarMoreGamesAndEscape()
    {
        Fresh();
        Load("Menu");
        // MoreGames and escape only print through the stub Application, so the test checks the
        // printed lines; escape quits from both the menu and a track.
        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer", Printed(() => Run("click MenuManager.MoreGames")));
        Assert.Contains("Application.Quit", Printed(() => Run("key escape")));
        Run("click MenuManager.SelectCar");
        Assert.Equal("SelectCar", Engine.SceneName);
        Load("GamePlay");
        Assert.Contains("Application.Quit", Printed(() => Run("key escape")));
    }
}
