/*
 * Drains content from full to empty over waitTime seconds, starting two scaled seconds after
 * Start. waitTime is static, so ContinueManager can stretch it to 30, and a zero timeScale halts
 * the drain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerBar : MonoBehaviour
{
    public static float waitTime = 25f;
    public float fillAmount;
    public Image content;
    private bool reduceTime;
    // Use this for initialization
    void Start()
    {
        waitTime = 25f;
        StartCoroutine(WaitAndActive(2f));
    }

    // Update is called once per frame
    void Update()
    {
        if (reduceTime)
        {
            content.fillAmount -= 1 / waitTime * Time.deltaTime;
        }
    }
    private IEnumerator WaitAndActive(float StartwaitTime)
    {
        yield return new WaitForSeconds(StartwaitTime);
        reduceTime = true;
    }
}
