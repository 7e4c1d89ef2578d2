/*
 * Runs the HUD and round state of the second gameplay scene and records scene number 2 for the
 * game-over screen. Start hides the pickup icons, clears only the total kill count and the two
 * pickup counts, and schedules the icons to appear 2 seconds in. Update polls the music setting,
 * the TimerBar fill and the static pickup counts on NosController and DinamiteController. Here the
 * time-out ends the round unless a full NOS set is held; dynamite does not prevent it. Coroutines
 * end a NOS effect after 10 seconds and a dynamite effect after 7.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameManagerScene2 : MonoBehaviour {


    public GameObject gameOverBar;
	public GameObject pauseButton;

    /// <summary>
    /// Icon pairs: when the NOS count equals a pair's number, Update hides the first object of that
    /// pair and shows the underscored one.
    /// </summary>
    public GameObject NosImage1,NosImage_1;
    public GameObject NosImage2,NosImage_2;
    public GameObject NosImage3,NosImage_3;


    public GameObject NosGenrator;
    public GameObject DinamiteGenrator;
    
    public GameObject NosBar;
    public GameObject DinamiteBar;
    public GameObject DinamiteParticle;
	public GameObject NosParticle;



	/// <summary>
	/// Set in Start by FindObjectOfType; Update reads its content fill amount to tell whether time
	/// is left.
	/// </summary>
	TimerBar timebar;
    public Camera camera;
    private void Start()
    {
        timebar = FindObjectOfType<TimerBar>();
        NosImage1.SetActive(false);
        NosImage_1.SetActive(false);
        NosImage2.SetActive(false);
        NosImage_2.SetActive(false);
        NosImage3.SetActive(false);
        NosImage_3.SetActive(false);
        // A stored value of 1 disables the camera's music source and 0 enables it; other values
        // change nothing.
        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 1)
        {
            camera.GetComponent<AudioSource>().enabled = false;
        }

        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 0)
        {
            camera.GetComponent<AudioSource>().enabled = true;
        }
        // Undoes the audio pause set by an earlier game over, because the value persists across
        // scene loads.
        AudioListener.pause = false;
        // Unlike the first scene, only the total kill count is cleared here; the per-type counts
        // are left as they are.
        EnemyCarMove.noOfDestroyVehicle = 0;
        NosController.nosPickupValue = 0;
        DinamiteController.DinamitePickupValue = 0;
        MenuManager.SceneNumber = 2;

        StartCoroutine(WaitAndActive(2.0f));

        
    }


    IEnumerator WaitAndActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        NosImage1.SetActive(true);
        NosImage2.SetActive(true);
        NosImage3.SetActive(true);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        // Re-read each frame so a mute change made in play applies at once.
        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 1)
        {
            camera.GetComponent<AudioSource>().enabled = false;
        }

        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 0)
        {
            camera.GetComponent<AudioSource>().enabled = true;
        }

        // Fill at or below 0 ends the round unless three NOS are held; for example, fill 0 with an
        // active dynamite still ends it.
        if (timebar.content.fillAmount <= 0 && NosController.nosPickupValue < 3 )
        {
            TrackMovement.trackMoveSpeed = 0f;
            MoveTexture.scrollSpeed = 0;
            EnemyCarMove.CarMoveSpeed = -30.0f;
            EndPointMove.EndPointMoveSpeed = 0;
            DistanceMovingCar.distanceCarMoveSpeed = 0;
            DistanceManager.distanceReduce = false;
            EndPointPosition.counter = 0;
            PowerMove.PowerMoveSpeed = 0;
            EndPointPosition.reduceTimeAmount = 2;
            RoadMovement.RoadMoveSpeed = 0;
            CarController.carMoveSpeed = 0;
            EndPointPosition.playClockAnimation = 0;
            // Zeroing dynamite keeps the dynamite block below from opening its bar in the same
            // frame.
            DinamiteController.DinamitePickupValue = 0;
            gameOverBar.SetActive(true);
			pauseButton.SetActive(false);
            AudioListener.pause = true;
        }


        if (DinamiteController.DinamitePickupValue == 1)
        {
            // One coroutine a pickup, started while the bar is still hidden; it ends the pickup 7
            // seconds later.
            if (!DinamiteBar.activeSelf)
                StartCoroutine(WaitAndActive4(7.0f));
            DinamiteParticle.SetActive(true);
            DinamiteBar.SetActive(true);
        }
        // The exact matches at 1, 2 and 3 swap one pair each; the fill test stops icon changes
        // once time is gone.
        if (NosController.nosPickupValue == 1 && timebar.content.fillAmount > 0)
        {
            NosImage1.SetActive(false);
            NosImage_1.SetActive(true);
        }
        if (NosController.nosPickupValue == 2 && timebar.content.fillAmount > 0)
        {
            NosImage2.SetActive(false);
            NosImage_2.SetActive(true);
        }
        if (NosController.nosPickupValue == 3 && timebar.content.fillAmount > 0)
        {
            NosImage3.SetActive(false);
            NosImage_3.SetActive(true);
        }

        // At 3 or more, all six icons are hidden, the NOS bar is shown and the generator component
        // is disabled until WaitAndActive2 runs.
        if (NosController.nosPickupValue >= 3)
        {
            NosParticle.SetActive(true);
            NosImage1.SetActive(false);
            NosImage_1.SetActive(false);
            NosImage2.SetActive(false);
            NosImage_2.SetActive(false);
            NosImage3.SetActive(false);
            NosImage_3.SetActive(false);
            NosBar.SetActive(true);
            NosGenrator.GetComponent<NosGenrator>().enabled = false;

            StartCoroutine(WaitAndActive2(10.0f));
            StartCoroutine(WaitAndActive3(12.0f));
            

            
        }

    }

    IEnumerator WaitAndActive2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        NosBar.SetActive(false);
        NosParticle.SetActive(false);
        NosGenrator.GetComponent<NosGenrator>().enabled = true;
    }
    IEnumerator WaitAndActive3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Icons return only if the count has been reset to 0 within the 12 seconds.
        if (NosController.nosPickupValue == 0)
        {
            NosImage1.SetActive(true);
            NosImage2.SetActive(true);
            NosImage3.SetActive(true);
        }
    }
    /// <summary>
    /// Ends dynamite after 7 seconds; the hidden bar lets the next pickup start another.
    /// </summary>
    IEnumerator WaitAndActive4(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        DinamiteParticle.SetActive(false);
        DinamiteBar.SetActive(false);
        // The reset comes after the bar is hidden, so the next pickup passes the hidden-bar test
        // in Update.
        DinamiteController.DinamitePickupValue = 0;
    }
}
