/*
 * Runs the HUD and round state of the third gameplay scene, marking it as scene number 3 for the
 * game-over screen. Start hides the pickup icons, clears the kill total and the pickup counts, and
 * shows the icons after 2 seconds. Update checks the music setting, the TimerBar fill and the
 * static pickup counts on NosController and DinamiteController. When time runs out without a full
 * NOS set, Update stops the moving objects through their static speeds, shows the game-over bar
 * and pauses audio. Timed coroutines end a NOS effect after 10 seconds and a dynamite effect after
 * 7.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameManagerScene3 : MonoBehaviour {


    public GameObject gameOverBar;
	public GameObject pauseButton;

    /// <summary>
    /// Icon pairs swapped in Update as the NOS count reaches 1, 2 and 3, and all hidden once it
    /// reaches 3.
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
	/// Found in Start; its content fill amount is the time-left value used by every time test in
	/// Update.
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
        // A value of 1 turns the camera's music source off and 0 turns it on; any other value
        // leaves it unchanged.
        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 1)
        {
            camera.GetComponent<AudioSource>().enabled = false;
        }

        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 0)
        {
            camera.GetComponent<AudioSource>().enabled = true;
        }
        // Clears the audio pause that the game-over block sets, since it would otherwise carry
        // into this scene.
        AudioListener.pause = false;
        EnemyCarMove.noOfDestroyVehicle = 0;
        NosController.nosPickupValue = 0;
        DinamiteController.DinamitePickupValue = 0;
        // Both GameOverManager classes read this value to choose the scene to reload and the
        // speeds to restore.
        MenuManager.SceneNumber = 3;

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

        // Polled each frame so a mute change made during play takes effect at once.
        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 1)
        {
            camera.GetComponent<AudioSource>().enabled = false;
        }

        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 0)
        {
            camera.GetComponent<AudioSource>().enabled = true;
        }

        // The round ends when the fill is at or below 0 and fewer than three NOS are held;
        // dynamite does not stop it.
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
            // Clearing dynamite here means the dynamite block below finds no pickup and leaves its
            // bar as it is.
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
        // Only an exact count swaps a pair, and only while time is left; at count 2 the first pair
        // keeps its earlier state.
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

        // A full set hides every icon and switches off the generator component; WaitAndActive2
        // turns it back on after 10 seconds.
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

        // If the count is not back at 0 after 12 seconds, the icons stay hidden.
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
        // Reset after hiding the bar, so the next pickup starts a new timer through the hidden-bar
        // test.
        DinamiteController.DinamitePickupValue = 0;
    }
}
