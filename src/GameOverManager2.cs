/*
 * Fills in and drives the game-over screen for scene number 2. Update waits for the static
 * GameOverSlider.gameover flag and clears it at once, so the results are shown once per game over.
 * It adds the round to running totals, writes the level, coins, kills and distance, and updates
 * the best distance in PlayerPrefs. The buttons reload a scene, open the continue panel or play a
 * Vungle video. After the video, CONTINUETOPLAY restarts the speeds and sets the timer from the
 * end point's position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverManager2 : MonoBehaviour {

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
    /// Totals that grow across rounds; nothing in this class resets them.
    /// </summary>
    public static int addNoOfDestroyVehicle;
    public static float addNoOfCoin;

	public GameObject connectionErrorText;
	public GameObject PauseButton;

    void Start()
    {
        AudioListener.pause = false;
        // Any source set in the Inspector is replaced by the one on this object.
        ButtonClick = GetComponent<AudioSource>();

        timebar = FindObjectOfType<TimerBar>();
    }
    void Update()
    {
        // Answers only when scene number 2 was recorded, so another manager in the scene does not
        // repeat the work.
        if (GameOverSlider.gameover == true && MenuManager.SceneNumber == 2)
        {
            
            GameOverSlider.gameover = false;
            addNoOfDestroyVehicle += EnemyCarMove.noOfDestroyVehicle;
            addNoOfCoin += ScoreManager.totalPoints;
			LevelScore = EndPointPosition.levelNo;
			CoinScore = ScoreManager.totalPoints;
			DestroyVehicleScore = EnemyCarMove.noOfDestroyVehicle;
			// Converted by dividing by 1000 and printed with two decimals and " KM"; for example,
			// 1234 shows "1.23 KM".
			TotalDistanceScore = DistanceManager.totalDistance/1000.0f;
			// Only a strictly greater distance replaces the stored best; with nothing stored, the
			// default 0 is used.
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
			// Cleared after the coins are added to the total, so the next round starts from zero.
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
        // Covers scenes 1 to 5; any other number falls back to GamePlay.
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
        }else
        {
            SceneManager.LoadScene("GamePlay");
        }
    }

    /// <summary>
    /// Subtracts 34.65 until under it, starting from 900 minus the end point's z, and returns 30
    /// minus the count. For example, z = 800 gives 100, which holds 2 steps, so it returns 28; a z
    /// of 900 or more returns 30.
    /// </summary>
    public int timeCalculator2()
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
		// If no video is ready, the error text is shown and the panels stay open; BACK hides both
		// again.
		if(vunglead.VungleAndroid.isVideoAvailable())
		{
			vunglead.VungleAndroid.playAd (false, string.Empty);
			ContinuePanel.SetActive(false);
			GameOverPanel.SetActive(false);
			GameOverBar.SetActive(false);
			ContinueToPLayButton.SetActive(true);
				// A fill of 1 stops the scene managers' time-out test from firing again while play
				// resumes.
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
		// The remaining time depends on how far the end point has moved, not on a fixed value.
		TimerBar.waitTime = timeCalculator2 ();
		// Speeds are set only for scenes 1 to 3; for scene numbers 4 and 5, no speeds are changed
		// here.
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
