/*
 * Drains a 1.5-second bar, and each time it empties counts a game over, shows an ad, sets
 * gameover, opens GameOverPanel and refills the bar. Time is paused one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverSlider : MonoBehaviour
{
    public float fillAmount;
    public Image content;
    public GameObject GameOverPanel;
    private float waitTime = 1.5f;
    private AdMobAd ad = new AdMobAd();
    public static int counter;
    public static bool gameover = false;
    // Use this for initialization
    void Start()
    {
        gameover = false;
        ad.RequestInterstitial();
    }

    // Update is called once per frame
    void Update()
    {

        content.fillAmount -= 1 / waitTime * Time.deltaTime;

        if (content.fillAmount <= 0f)
        {
            counter++;
            Debug.Log("Counter = " + counter);
            // counter is static and cycles: an interstitial on the first three game overs, the
            // vunglead video check on the fourth, then back to 0.
            if (counter == 1 || counter == 2 || counter == 3)
            {
                ad.showIntersitial();
            }
            if (counter == 4)
            {
                if (vunglead.VungleAndroid.isVideoAvailable())
                {
                    vunglead.VungleAndroid.playAd(false, string.Empty);
                }
                counter = 0;
            }

            gameover = true;
            GameOverPanel.SetActive(true);
            content.fillAmount = 1f;
            // WaitForSeconds uses scaled time, so the pause lands 1 s later; at timeScale 0,
            // deltaTime is 0 and the refilled bar stops draining.
            StartCoroutine(WaitAndActive(1f));

        }
    }
    private IEnumerator WaitAndActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Time.timeScale = 0f;

    }
}
