/*
 * Runs the HUD and round state of the first gameplay scene. Start requests an interstitial ad,
 * clears the static counters left from earlier rounds, hides the pickup icons and records scene
 * number 1. Update then polls every frame: the music setting, the TimerBar fill, and the pickup
 * counts held as statics on NosController and DinamiteController. When time runs out, Update
 * zeroes the static speeds of the moving objects and shows the game-over bar. Coroutines handle
 * the timed steps: icons appear after 2 seconds, a NOS effect ends after 10, and the icons return
 * after 12.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameManagerScene1 : MonoBehaviour {


    public GameObject gameOverBar;
	public GameObject pauseButton;

    /// <summary>
    /// Icon pairs: when the NOS count equals a pair's number, Update hides the first object of that
    /// pair and shows the underscored one; at a count of 3 or more all six are hidden.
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
	/// Set by FindObjectOfType in Start, so the scene must contain a TimerBar; its content fill
	/// amount is the time-left test used in Update.
	/// </summary>
	TimerBar timebar;
    public Camera camera;
    AdMobAd ad = new AdMobAd();
    private void Start()
    {
        ad.RequestInterstitial();
        timebar = FindObjectOfType<TimerBar>();
        NosImage1.SetActive(false);
        NosImage_1.SetActive(false);
        NosImage2.SetActive(false);
        NosImage_2.SetActive(false);
        NosImage3.SetActive(false);
        NosImage_3.SetActive(false);
        // A stored value of 1 disables the camera's music source and 0 enables it; any other value
        // leaves the source as the scene set it.
        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 1)
        {
            camera.GetComponent<AudioSource>().enabled = false;
        }

        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 0)
        {
            camera.GetComponent<AudioSource>().enabled = true;
        }

        // The game-over path sets AudioListener.pause to true, and that value is static, so it has
        // to be cleared when the next round starts.
        AudioListener.pause = false;
        // Statics outlive scene loads, so the kill counts and pickup counts from the last round
        // are zeroed before any Update reads them.
        EnemyCarMove.noOfDestroyVehicle = 0;
        EnemyCarMove.noOfDestroyBus = 0;
        EnemyCarMove.noOfDestroyTruck = 0;
        NosController.nosPickupValue = 0;
        DinamiteController.DinamitePickupValue = 0;
        // GameOverManager1 reads this to choose the scene to reload and the speeds to restore.
        MenuManager.SceneNumber = 1;

        StartCoroutine(WaitAndActive(2.0f));


        
	}


    IEnumerator WaitAndActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        NosImage1.SetActive(true);
        NosImage2.SetActive(true);
        NosImage3.SetActive(true);
    }
    void Update () {

        if ( Input.GetKeyDown( KeyCode.Escape ) )
        {
            Application.Quit();
        }

        // Re-read each frame so a change to the setting made during play takes effect at once.
        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 1)
        {
            camera.GetComponent<AudioSource>().enabled = false;
        }

        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 0)
        {
            camera.GetComponent<AudioSource>().enabled = true;
        }


        // Time out ends the round only if fewer than three NOS and no dynamite are held; for
        // example, fill 0 with nosPickupValue 3 keeps the round going.
        if (timebar.content.fillAmount <= 0 && NosController.nosPickupValue < 3 && DinamiteController.DinamitePickupValue < 1)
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
            // Clearing dynamite here also keeps the dynamite block below from showing its bar in
            // this same frame.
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
        // Each test matches one count exactly and needs time left; at count 2 only pair 2 is
        // swapped, and pair 1 keeps the state it took at count 1.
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

        // Icons are hidden and the generator component is switched off; the effect ends 10 seconds
        // later and the icons return after 12.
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
    /// <summary>
    /// The icons come back only if the count has returned to 0 by then; otherwise they stay hidden.
    /// </summary>
    IEnumerator WaitAndActive3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if (NosController.nosPickupValue == 0)
        {
            NosImage1.SetActive(true);
            NosImage2.SetActive(true);
            NosImage3.SetActive(true);
        }
    }
    /// <summary>
    /// Ends the dynamite effect after 7 seconds. Hiding the bar lets the next pickup start another.
    /// </summary>
    IEnumerator WaitAndActive4(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // The count is reset last, so Update does not reopen the bar on the next frame.
        DinamiteParticle.SetActive(false);
        DinamiteBar.SetActive(false);
        DinamiteController.DinamitePickupValue = 0;
    }
}
