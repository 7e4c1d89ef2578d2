using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The game's scripts share static state, as in Unity: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes: loads them by name, runs frames and the example's commands.</summary>
static class Play
{
    static Play() => Scenes.Register();

    /// <summary>
    /// A new player: nothing saved, no run to add, no track played, no video, time running. The last
    /// test's scene is left first, for the empty one, so that its scripts don't see the new state.
    /// </summary>
    public static void Fresh()
    {
        SceneManager.LoadScene("SelectCar");
        Engine.Frame(0);
        PlayerPrefs.DeleteAll();
        GameOverManager1.addNoOfCoin = GameOverManager2.addNoOfCoin = GameOverManager3.addNoOfCoin = 0;
        GameOverManager1.addNoOfDestroyVehicle = GameOverManager2.addNoOfDestroyVehicle = GameOverManager3.addNoOfDestroyVehicle = 0;
        MenuManager.SceneNumber = 0;
        vunglead.VungleAndroid.videoAvailable = false;
        Time.timeScale = 1;
    }

    /// <summary>Loads the scene at the end of a frame, then runs its first frame; the same traffic each time.</summary>
    public static void Load(string scene)
    {
        UnityEngine.Random.InitState(1);
        SceneManager.LoadScene(scene);
        Engine.Frame(0);
        Engine.Frame(Program.FrameTime);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(Program.FrameTime);
    }

    /// <summary>What the game printed while the action ran.</summary>
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>Stops the generators and clears the road, so that only what a test places comes at the car.</summary>
    public static void Quiet()
    {
        Object.FindObjectOfType<EnemyCarGenrator>().enabled = false;
        Object.FindObjectOfType<CoinGenrator>().enabled = false;
        Find("NosGenrator").GetComponent<NosGenrator>().enabled = false;
        Find("DinamiteGenrator").GetComponent<NosGenrator>().enabled = false;
        foreach (GameObject clone in Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).ToList())
            Object.Destroy(clone);
        Frames(1);
    }

    /// <summary>A pickup prefab placed just ahead of the car, in its lane or that far to the side.</summary>
    public static GameObject Ahead(GameObject prefab, float offset = 0) => Object.Instantiate(prefab, new Vector3(Car.position.x + offset, 1, 4), Quaternion.identity);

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
