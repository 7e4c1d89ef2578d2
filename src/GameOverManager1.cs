/*
 * Fills in and drives the game-over screen for scene number 1. Update waits for the static
 * GameOverSlider.gameover flag and clears it at once, so the result texts are written only once
 * per game over. It also adds the round to running totals and saves a new best distance in
 * PlayerPrefs. The button handlers reload a scene or open the continue panel. After a rewarded
 * Vungle video, CONTINUETOPLAY restarts the level speeds and sets the timer from the end point's
 * position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverManager1 : MonoBehaviour {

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

    public GameObject ContinuePanel;
	public GameObject ContinueToPLayButton;
    public GameObject GameOverPanel;
	public GameObject GameOverBar;



	TimerBar timebar;

    public GameObject EndPoint;

    public static int LevelScore = 0;


    /// <summary>
    /// Running totals across rounds; they are only ever added to here, never reset.
    /// </summary>
    public static int addNoOfDestroyVehicle;
    public static float addNoOfCoin;

	public GameObject connectionErrorText;
	public GameObject PauseButton;

    void Start()
    {
        AudioListener.pause = false;
        // Replaces any source assigned in the Inspector with the one on this object.
        ButtonClick = GetComponent<AudioSource>();

        timebar = FindObjectOfType<TimerBar>();
    }
    void Update()
    {
        // The scene-number test keeps this manager silent in scenes where another game-over
        // manager answers.
        if (GameOverSlider.gameover == true && MenuManager.SceneNumber == 1)
        {

            GameOverSlider.gameover = false;
            addNoOfDestroyVehicle += EnemyCarMove.noOfDestroyVehicle;
            addNoOfCoin += ScoreManager.totalPoints;
			LevelScore = EndPointPosition.levelNo;
			CoinScore = ScoreManager.totalPoints;
			DestroyVehicleScore = EnemyCarMove.noOfDestroyVehicle;
			// Distance is divided by 1000 and shown with format F (two decimals) plus " KM"; 2500
			// becomes "2.50 KM".
			TotalDistanceScore = DistanceManager.totalDistance/1000.0f;
			// The best is saved only when beaten strictly; if no best is stored yet, the default
			// is 0, and both branches show the stored best.
			if (TotalDistanceScore > PlayerPrefs.GetFloat("BestDistanceScore", 0))
			{
				BestDistanceScore = TotalDistanceScore;
				PlayerPrefs.SetFloat("BestDistanceScore", BestDistanceScore);
				BestDistanceTextScore.text = string.Empty + PlayerPrefs.GetFloat ("BestDistanceScore", 0).ToString ("F") + " KM";
			} else
			{
				BestDistanceTextScore.text = string.Empty + PlayerPrefs.GetFloat ("BestDistanceScore", 0).ToString ("F") + " KM";

			}
			LevelTextScore.text = string.Empty + LevelScore;
			CoinTextScore.text = string.Empty + CoinScore;
			DestroyVehicleTextScore.text = string.Empty + DestroyVehicleScore;
			TotalDistanceTextScore.text = string.Empty + TotalDistanceScore.ToString ("F")+ " KM";
			// Points are cleared after they are copied, so the running coin total is not added to
			// twice.
			ScoreManager.totalPoints = 0;
        }
       

    }
    public void HOME()
    {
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
        // Scene numbers other than 1 to 3 reload GamePlay.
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
        }else
        {
            SceneManager.LoadScene("GamePlay");
        }
    }

    /// <summary>
    /// Counts whole 34.65 steps in 900 minus the end point's z and takes the count from 30. For
    /// example, z = 800 gives 100, which holds 2 steps, so the result is 28. A z above 900 gives
    /// 30, and a z of -139.5 or lower gives a negative result.
    /// </summary>
    public int timeCalculator()
    {
        float endpointPos = 900 - EndPoint.transform.position.z;
        int loopValue = 0;
        while (endpointPos >= 34.65f)
        {
            endpointPos = endpointPos - 34.65f;
            loopValue++;
        }

        return 30 - loopValue;
    }

    public void BACK()
    {
        ButtonClick.Play();
        ContinuePanel.SetActive(false);
		connectionErrorText.SetActive (false);
    }
	public void WATCHVIDEO()
	{
		ButtonClick.Play ();
		if(vunglead.VungleAndroid.isVideoAvailable())
		{
			vunglead.VungleAndroid.playAd (false, string.Empty);
			ContinuePanel.SetActive(false);
			GameOverPanel.SetActive(false);
			GameOverBar.SetActive(false);
			ContinueToPLayButton.SetActive(true);
				// A full fill makes the time-out test in the GameManagerScene classes fail, so the
				// game-over block stops running.
				timebar.content.fillAmount = 1;
		}else
		{
			connectionErrorText.SetActive (true);
		}
            
	}



	public void CONTINUETOPLAY()
	{
		ButtonClick.Play();
		PauseButton.SetActive(true);
		Time.timeScale = 1;
		ContinueToPLayButton.SetActive(false);
		DistanceManager.distanceReduce = true;
		AudioListener.pause = false;
		// The timer is set from the end point's position, not reset to a fixed length.
		TimerBar.waitTime = timeCalculator ();
		// Each scene has its own set of speeds; for any other scene number, no speeds are
		// restored.
		if (MenuManager.SceneNumber == 1)
		{
			TrackMovement.trackMoveSpeed = -80.0f;
			RoadMovement.RoadMoveSpeed = -100f;
			EnemyCarMove.CarMoveSpeed = 60;
			EnemyCarGenrator.delayTimer = 1;
			PowerMove.PowerMoveSpeed = -60.0f;
			EndPointMove.EndPointMoveSpeed = -34;
		}
		if (MenuManager.SceneNumber == 2)
		{
			TrackMovement.trackMoveSpeed = -100.0f;
			RoadMovement.RoadMoveSpeed = -120f;
			EnemyCarMove.CarMoveSpeed = 80;
			PowerMove.PowerMoveSpeed = -80.0f;
			EnemyCarGenrator.delayTimer = 1;
			EndPointMove.EndPointMoveSpeed = -34;
			
		}
		if (MenuManager.SceneNumber == 3)
		{
			TrackMovement.trackMoveSpeed = -120.0f;
			RoadMovement.RoadMoveSpeed = -140f;
			EnemyCarMove.CarMoveSpeed = 100;
			PowerMove.PowerMoveSpeed = -100.0f;
			EnemyCarGenrator.delayTimer = 1;
			EndPointMove.EndPointMoveSpeed = -34;
		}
	}
}
