using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game's scripts share static state, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TimerBarTests
{
    [Fact]
    public void TimerBarHoldsFullForTwoSecondsThenDrains()
    {
        Engine.AddScene("Timer", () =>
        {
            GameObject bar = new GameObject("TimerBar");
            bar.AddComponent<TimerBar>().content = bar.AddComponent<Image>();
        });
        SceneManager.LoadScene("Timer");
        Image fill = Object.FindObjectOfType<Image>();
        for (int i = 0; i < 60; i++)
            Engine.Frame(1 / 30f);
        Assert.Equal(1, fill.fillAmount);
        for (int i = 0; i < 60; i++)
            Engine.Frame(1 / 30f);
        // About 2 s of a 25 s drain: the hold ends after the Update of the frame that reaches 2 s.
        Assert.InRange(fill.fillAmount, 0.91f, 0.93f);
    }
}
