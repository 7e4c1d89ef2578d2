using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's scripts share static state, as in Unity: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes: loads them by name, runs frames and the example's commands.</summary>
static class Play
{
    public const float FrameTime = 1 / 30f;

    static Play() => Scenes.Register();

    /// <summary>A new player: nothing saved, no video, time running.</summary>
    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        vunglead.VungleAndroid.videoAvailable = false;
        Time.timeScale = 1;
    }

    /// <summary>Loads the scene at the end of a frame, then runs its first frame.</summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(0);
        Engine.Frame(FrameTime);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(FrameTime);
    }

    public static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    public static float Fill(string name) => Find(name).GetComponent<Image>().fillAmount;

    public static Transform Car => Find("Car").transform;

    public static int Count(string clone) => Engine.Objects.Count(o => o.name == clone + "(Clone)" && o.activeInHierarchy);

    /// <summary>One of the scene's traffic prefabs placed on the road, turned as the generator turns it.</summary>
    public static GameObject Enemy(int index, float x, float z) =>
        Object.Instantiate(Object.FindObjectOfType<EnemyCarGenrator>().EnemyCar[index], new Vector3(x, 2, z), Quaternion.Euler(0, -90, 0));

    /// <summary>Empties the timer: the world stops, the game-over bar runs, and time stops after it.</summary>
    public static void TimeOut()
    {
        Find("TimerBar").GetComponent<Image>().fillAmount = 0;
        Run("wait 3");
    }
}
