/*
 * Runs the lap timer and level progression for the end-point object. Each frame it shows the
 * seconds left on the TimerBar fill and plays a warning clip once when five or fewer remain. When
 * the object passes z < 0 it grants the next lap's time, raises the level and flashes a level
 * banner. Once past z < -5 it jumps back to z = 900, which also rearms the one-shot lap trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndPointPosition : MonoBehaviour
{
    TimerBar timerbar;
    public static float reduceTimeAmount = 2f;
    public static int levelNo = 1;
	public static int counter = 0;
	public static int timeCounter = 0;
	public Text TimeInSec;
	public float ShowTimeInSec;
	private float totalLap = 0f;
	public AudioSource reduceTimeAudioSource;
	public static int playClockAnimation;

	public Text level;
	public GameObject levelText;
	public static int levelCount;

    // Start is called before the first frame update
    void Start()
    {
		levelCount = 0;
        levelNo=1;
        counter=0;
		timeCounter = 0;
        timerbar = FindObjectOfType<TimerBar>();
		reduceTimeAudioSource = GetComponent<AudioSource>();

		StartCoroutine(WaitAndActive(2f));
    }

    // Update is called once per frame
    void Update()
    {
		// Seconds left are the fill fraction times the bar's full duration; fill 0.25 of a 20 s
		// bar gives 5, which trips the warning.
		ShowTimeInSec = timerbar.content.fillAmount * TimerBar.waitTime;
		TimeInSec.text = string.Empty + ShowTimeInSec.ToString("0");

		float barTime = TimerBar.waitTime * timerbar.content.fillAmount;

		if (ShowTimeInSec <= 5) {
			// timeCounter counts frames spent at or under five seconds, so the clip and clock flag
			// start only on the first such frame.
			timeCounter++;
			if (timeCounter == 1) {
				reduceTimeAudioSource.Play();
				playClockAnimation = 1;
			}
		}
		if(ShowTimeInSec > 5){
			timeCounter = 0;
			reduceTimeAudioSource.Pause();
		}

        if(transform.position.z <0){
            // counter keeps rising on every frame between z < 0 and the reset at z < -5, so the
            // lap bonus runs only once per pass.
            counter++;
            if(counter==1){
                
					// levelNo still holds the finished level here, and leftover barTime carries
					// over: finishing level 2 with 4 s left sets 27 s. From level 5 on, even
					// levels give 21 and odd levels 21.5.
					if(levelNo ==2){
						TimerBar.waitTime = 23 + barTime;
					}
					if(levelNo ==3){
						TimerBar.waitTime = 21 + barTime;
					}
					if(levelNo ==4){
						TimerBar.waitTime = 19 + barTime;
					}
					if(levelNo % 2 == 0 && levelNo >=5){
						TimerBar.waitTime = 21 + barTime;
					}
					if(levelNo % 2 != 0 && levelNo >=5){
						TimerBar.waitTime = 21.5f + barTime;
					}
                timerbar.content.fillAmount =1;
                totalLap++;
				playClockAnimation = 0;
                levelNo++;



				levelText.SetActive(true);
				level.text = "LEVEL "+ levelNo;
				StartCoroutine(WaitAndActive2(2f));

				if(PlayerPrefs.GetInt("missionno")==9 || PlayerPrefs.GetInt("missionno2")==9 || PlayerPrefs.GetInt("missionno3")==9){
					levelCount++;
				}
            }
        }

        if(transform.position.z < -5){
            Vector3 pos =new Vector3(0,1.25f,900);
            transform.position =pos;
            counter=0;
        }
    }

	/// <summary>
	/// Shows the first level banner two seconds after Start; WaitAndActive2 hides it two seconds
	/// after that.
	/// </summary>
	IEnumerator WaitAndActive(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		levelText.SetActive(true);
		level.text = "LEVEL "+ levelNo;
		StartCoroutine(WaitAndActive2(2f));
		
	}

	IEnumerator WaitAndActive2(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		levelText.SetActive(false);
		level.text = "LEVEL "+ levelNo;
	}
}
