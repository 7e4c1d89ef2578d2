/*
 * Shows the end-of-run results for the third gameplay scene and handles the game-over buttons.
 * Update waits for the shared gameover flag and clears it. It then copies the round's level, coin,
 * destroyed-vehicle and distance counters into static fields and on-screen text. It also adds
 * coins and kills to static accumulators that MenuManager later folds into saved totals. The
 * buttons either leave the scene, or resume the run after a rewarded video: WATCHVIDEO shows the
 * continue button, then CONTINUETOPLAY restarts time, audio and movement speeds.
 */
using UnityEngine;
using UnityEngine.UI;
using vunglead;
using UnityEngine.SceneManagement;

public class GameOverManager3 : MonoBehaviour
{
    public AudioSource ButtonClick;


	public Text LevelTextScore;

    public Text CoinTextScore;
  
    public Text DestroyVehicleTextScore;

    public Text TotalDistanceTextScore;

    public Text BestDistanceTextScore;

    public static int CoinScore;

    public static int DestroyVehicleScore;

    public static float TotalDistanceScore;

    public static float BestDistanceScore;


    public static int LevelScore=0;

    public GameObject ContinuePanel;

    public GameObject ContinueToPLayButton;

    public GameObject GameOverPanel;

    public GameObject GameOverBar;

    private TimerBar timebar;

    public GameObject EndPoint;

    /// <summary>
    /// Running totals that persist across scene loads because they are static; MenuManager adds
    /// them to the saved totals and zeroes them when the menu starts.
    /// </summary>
    public static int addNoOfDestroyVehicle;

    public static float addNoOfCoin;

    public GameObject connectionErrorText;

    public GameObject PauseButton;

    void Start()
    {
        // The audio listener pause is global and survives scene loads, so it is cleared here in
        // case an earlier pause left it set.
        AudioListener.pause = false;
        ButtonClick = GetComponent<AudioSource>();


        // Looked up once here; WATCHVIDEO refills this bar when a continue is granted.
        timebar = FindObjectOfType<TimerBar>();

    }

    // Update is called once per frame
    void Update()
    {
       
        // The scene check ties this block to scene 3, whose accumulators MenuManager reads when
        // SceneNumber is 3.
        if (GameOverSlider.gameover  &&  MenuManager.SceneNumber == 3 )
        {
            // Clearing the flag first makes the block run once per game over instead of on every
            // frame.
            GameOverSlider.gameover = false;

            addNoOfDestroyVehicle += EnemyCarMove.noOfDestroyVehicle;

            addNoOfCoin += ScoreManager.totalPoints;

            LevelScore = EndPointPosition.levelNo;

            CoinScore = ScoreManager.totalPoints;

            DestroyVehicleScore = EnemyCarMove.noOfDestroyVehicle;

            // Distance is divided by 1000 to give kilometres; for example, 2500 becomes 2.5 and is
            // shown as fixed-point text with " KM".
            TotalDistanceScore =  (DistanceManager.totalDistance / 1000f);

            // A missing key reads as 0, so the first run with any positive distance becomes the
            // record; only a strictly larger distance overwrites it, and both branches display the
            // stored value.
            if (TotalDistanceScore >  PlayerPrefs.GetFloat("BestDistanceScore", 0))
            {
                BestDistanceScore = TotalDistanceScore;

                PlayerPrefs.SetFloat("BestDistanceScore", BestDistanceScore);

                BestDistanceTextScore.text = "" + PlayerPrefs.GetFloat("BestDistanceScore", 0).ToString("F") + " KM" ;

            }

            else
            {
                BestDistanceTextScore.text = "" + PlayerPrefs.GetFloat("BestDistanceScore", 0).ToString("F") + " KM";

            }


            LevelTextScore.text = "" + LevelScore;

            CoinTextScore.text = "" +  CoinScore;

            DestroyVehicleTextScore.text = "" + DestroyVehicleScore;

            TotalDistanceTextScore.text = "" + TotalDistanceScore.ToString("F") + " KM";

            // Zeroing the round's points means that if the run is continued, the next game over
            // adds only coins earned after this one.
            ScoreManager.totalPoints = 0;

        }

    }


    public void HOME()
    {
        // timeScale is global and is not reset by loading a scene, so it is restored to 1 before
        // leaving.
        Time.timeScale = 1;

        ButtonClick.Play();

        SceneManager.LoadScene("Menu");
    }

   public void CONTINUE()
    {

        ButtonClick.Play();

        ContinuePanel.SetActive(true);

        
    }


    public void REPLAY()
    {
        Time.timeScale = 1;

        ButtonClick.Play();

        // Maps SceneNumber 1 to 5 to its gameplay scene; any other value falls back to "GamePlay".
        if (MenuManager.SceneNumber == 1)
        {
            SceneManager.LoadScene("GamePlay");

        }

        else if (MenuManager.SceneNumber == 2)
        {
            SceneManager.LoadScene("GamePlay2");

        }

        else if (MenuManager.SceneNumber == 3)
        {
            SceneManager.LoadScene("GamePlay3");



        }

        else if (MenuManager.SceneNumber == 4)
        {
            SceneManager.LoadScene("GamePlay4");

        }

        else if (MenuManager.SceneNumber == 5)
        {
            SceneManager.LoadScene("GamePlay5");
        }

        else
        {
            SceneManager.LoadScene("GamePlay");
        }

    }

    /// <summary>
    /// Counts how many whole 34.65-unit steps fit into 900 minus the end point's z, and subtracts
    /// that count from 30. For example, z = 200 gives 700, which holds 20 steps (693), so the
    /// result is 10. If z is 900 or more, the loop never runs and the result is 30.
    /// </summary>
    public int timeCalculator()
    {
        float endpointPos = 900 - EndPoint.transform.position.z;

        int loopValue = 0;

        while (endpointPos >= 34.65f)
        {
            endpointPos -= 34.65f;

            loopValue++;
        }

        return 30 - loopValue;
        

    }


    public void BACK()
    {
        ButtonClick.Play();

        ContinuePanel.SetActive(false);

        connectionErrorText.SetActive(false);
    }


    public void WATCHVIDEO()
    {

        ButtonClick.Play();

        // Without an available ad, only the error text is shown; BACK hides it again.
        if (VungleAndroid.isVideoAvailable())
        {
            VungleAndroid.playAd(false, "");

            ContinuePanel.SetActive(false);

            GameOverPanel.SetActive(false);

            GameOverBar.SetActive(false);

            ContinueToPLayButton.SetActive(true);

            // Refills the timer bar so the resumed run starts with a full bar.
            timebar.content.fillAmount = 1f;
        }
        else
        {
            connectionErrorText.SetActive(true);

        }

        
    }

    public void CONTINUETOPLAY()
    {
        ButtonClick.Play();

        Time.timeScale = 1;

        PauseButton.SetActive(true);

        ContinueToPLayButton.SetActive(false);

        DistanceManager.distanceReduce = true;

        AudioListener.pause = false;

        // The remaining time comes from the end point's current position through timeCalculator.
        TimerBar.waitTime = timeCalculator();

        // Scene numbers other than 1 to 3 leave the movement speeds and the spawn delay at their
        // current values.
        if (MenuManager.SceneNumber == 1)
        {
             TrackMovement.trackMoveSpeed = -80;

            RoadMovement.RoadMoveSpeed = -100;

            EnemyCarMove.CarMoveSpeed = 60;

            EnemyCarGenrator.delayTimer = 1f;

            PowerMove.PowerMoveSpeed = -60;

            EndPointMove.EndPointMoveSpeed = -34;
        }

        if (MenuManager.SceneNumber == 2)
        {
            TrackMovement.trackMoveSpeed = -100;

            RoadMovement.RoadMoveSpeed = -120;

            EnemyCarMove.CarMoveSpeed = 80;

            PowerMove.PowerMoveSpeed = -80;

            EnemyCarGenrator.delayTimer = 1f;

            EndPointMove.EndPointMoveSpeed = -34;
        }

        if (MenuManager.SceneNumber == 3)
        {
            TrackMovement.trackMoveSpeed = -120;

            RoadMovement.RoadMoveSpeed = -140;

            EnemyCarMove.CarMoveSpeed = 100;

            PowerMove.PowerMoveSpeed = -100;

            EnemyCarGenrator.delayTimer = 1f;

            EndPointMove.EndPointMoveSpeed = -34;
        }





    }
}
