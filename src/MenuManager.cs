/*
 * Runs the main menu. It folds each finished run's pending coin and destroyed-vehicle counts into
 * totals saved in PlayerPrefs, and shows those totals. It applies and stores the two mute settings
 * and opens the gameplay scene chosen by the static SceneNumber. It also offers a rewarded video
 * that adds 500 coins. Start requests the ads, adds the pending totals and applies the saved mute
 * state. Update then re-applies the mute state every frame, so the toggle buttons only need to
 * write PlayerPrefs. The video's panel changes are delayed through coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using vunglead;

public class MenuManager : MonoBehaviour
{

    public GameObject optionPanel;

    public GameObject helpPanel;

    public GameObject backgroundMusicOff;

    public GameObject backgroundMusicOn;

    public GameObject gameMusicOff;

    public GameObject gameMusicOn;

	public Text coinText;

	public Text destroyText;

    public GameObject connectionErrorText;

    public GameObject getCoinsPanel;

    public GameObject WatchVideoPanel;

    public float addCoinPoint;

    public float addDestroyVehiclePoint;

    public AudioSource audio;

    public AudioSource ButtonClick;

    public Camera camera;

    /// <summary>
    /// Static, so it keeps its value across scene loads; this class only reads it beyond its
    /// initial 0, which selects the fallback branches below.
    /// </summary>
    public static int  SceneNumber=0;


    AdMobAd ad = new AdMobAd();


    void Start()
    {

        // Banner and interstitial requests go out each time the menu starts.
        ad.RequestBanner();

        ad.RequestInterstitial();

        audio = GetComponent<AudioSource>();

        ButtonClick = GetComponent<AudioSource>();

        // Must run before the pending counts are read anywhere else; each call zeroes the static
        // counter it consumes, so reopening the menu does not add the same run twice.
        AddCoinPoints();

        AddDestroyVehicle();



        // A missing key reads as 0, so music starts enabled; values other than 0 or 1 match
        // neither branch and leave the current state.
        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 1)
        {
            camera.GetComponent<AudioSource>().enabled = false;

            backgroundMusicOn.SetActive(false);

            backgroundMusicOff.SetActive(true);

            

        }

        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 0)
        {
            camera.GetComponent<AudioSource>().enabled = true;

            backgroundMusicOff.SetActive(false);

            backgroundMusicOn.SetActive(true);

            

        }

        if (PlayerPrefs.GetInt("MuteGameMusic") == 1)
        {
            audio.mute = true;

            gameMusicOff.SetActive(true);

            gameMusicOn.SetActive(false);

            

        }


        if (PlayerPrefs.GetInt("MuteGameMusic") == 0)
        {
            audio.mute = false;

            gameMusicOff.SetActive(false);

            gameMusicOn.SetActive(true);

            
        }

        AudioListener.pause = false;

        Debug.Log("Scene No = " + SceneNumber);

    }

    void Update()
    {

       // The Escape key (the Android back button) quits the application.
       if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }


        // Re-reading the preferences every frame makes the mute buttons take effect at once,
        // because they only write PlayerPrefs.
        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 1)
        {
            camera.GetComponent<AudioSource>().enabled = false;
        }

        if (PlayerPrefs.GetInt("MuteBackgroundMusic") == 0)
        {
            camera.GetComponent<AudioSource>().enabled = true;
        }

        if (PlayerPrefs.GetInt("MuteGameMusic") == 1)
        {
            audio.mute = true;
        }


        if (PlayerPrefs.GetInt("MuteGameMusic") == 0)
        {
            audio.mute = false;
        }



    }


    /// <summary>
    /// The saved "point" total is a float. The static count from the matching game-over manager is
    /// added to it and written back, then cleared so that it is added once.
    /// </summary>
    public void AddCoinPoints()
    {
        if (SceneNumber == 1)
        {

            addCoinPoint = GameOverManager1.addNoOfCoin + PlayerPrefs.GetFloat("point", 0);

            PlayerPrefs.SetFloat("point", addCoinPoint);

            GameOverManager1.addNoOfCoin = 0;

            coinText.text = "" + PlayerPrefs.GetFloat("point", 0);

        }

        else if (SceneNumber == 2)
        {

            addCoinPoint =GameOverManager2.addNoOfCoin + PlayerPrefs.GetFloat("point", 0);

            PlayerPrefs.SetFloat("point", addCoinPoint);

            GameOverManager2.addNoOfCoin = 0;

            coinText.text = "" + PlayerPrefs.GetFloat("point", 0);

        }

        else if (SceneNumber == 3)
        {

            addCoinPoint = GameOverManager3.addNoOfCoin + PlayerPrefs.GetFloat("point", 0);

            PlayerPrefs.SetFloat("point", addCoinPoint);

            GameOverManager3.addNoOfCoin = 0;

            coinText.text = "" + PlayerPrefs.GetFloat("point", 0);

        }

        else
        {
            // Reached when SceneNumber is 0 or above 3; the saved total is only displayed.
            coinText.text = "" + PlayerPrefs.GetFloat("point", 0);

            Debug.Log("else part");
        }



    }


    /// <summary>
    /// Works like AddCoinPoints, but on the "DestroyVehiclePoint" key. The int counter is added to
    /// the float total; for example, a saved 12 plus 3 pending gives 15, and the counter is zeroed.
    /// </summary>
    public void AddDestroyVehicle()
    {
        if (SceneNumber == 1)
        {

            addDestroyVehiclePoint = GameOverManager1.addNoOfDestroyVehicle + PlayerPrefs.GetFloat("DestroyVehiclePoint", 0);

            PlayerPrefs.SetFloat("DestroyVehiclePoint", addDestroyVehiclePoint);

            GameOverManager1.addNoOfDestroyVehicle = 0;

            destroyText.text = "" + PlayerPrefs.GetFloat("DestroyVehiclePoint", 0);

        }

        else if (SceneNumber == 2)
        {

            addDestroyVehiclePoint = GameOverManager2.addNoOfDestroyVehicle + PlayerPrefs.GetFloat("DestroyVehiclePoint", 0);

            PlayerPrefs.SetFloat("DestroyVehiclePoint", addDestroyVehiclePoint);

            GameOverManager2.addNoOfDestroyVehicle = 0;

            destroyText.text = "" + PlayerPrefs.GetFloat("DestroyVehiclePoint", 0);

        }

        else if (SceneNumber == 3)
        {

            addDestroyVehiclePoint = GameOverManager3.addNoOfDestroyVehicle + PlayerPrefs.GetFloat("DestroyVehiclePoint", 0);

            PlayerPrefs.SetFloat("DestroyVehiclePoint", addDestroyVehiclePoint);

            GameOverManager3.addNoOfDestroyVehicle = 0;

            destroyText.text = "" + PlayerPrefs.GetFloat("DestroyVehiclePoint", 0);

        }




        else
        {
            destroyText.text = "" + PlayerPrefs.GetFloat("DestroyVehiclePoint", 0);
        }

      }




    public void SelectCar()
    {
        SceneManager.LoadScene("SelectCar");

        ButtonClick.Play();
    }



    //***********  Method for Show Option Panel  *************

    public void option()
    {
        optionPanel.SetActive(true);

        ButtonClick.Play();
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

        ButtonClick.Play();

    }




    //***********  Method for Show Help Panel  *************


    public void Help()
    {
        helpPanel.SetActive(true);

        ButtonClick.Play();
    }



    //***********  Method for Hide Option & Help Panel  *************


    public void Exit()
    {

        optionPanel.SetActive(false);

        helpPanel.SetActive(false);

        ButtonClick.Play();

        

    }



    //***********  Method to PLAY  *************

    public void Play()
    {

        ButtonClick.Play();

        // Scene numbers 1 to 3 map to their gameplay scenes; any other value opens "GamePlay".
        if (SceneNumber == 1)
        {
            SceneManager.LoadScene("GamePlay");
        }

        else if (SceneNumber == 2)
        {
            SceneManager.LoadScene("GamePlay2");
        }

        else if (SceneNumber == 3)
        {
            SceneManager.LoadScene("GamePlay3");

        }

        else
        {
            SceneManager.LoadScene("GamePlay");
        }


    }




    //***********  Method for Mute Background Music  *************

    public void MuteBackgroundMusic()
    {


        backgroundMusicOff.SetActive(true);

        backgroundMusicOn.SetActive(false);

        ButtonClick.Play();

        // Only the preference and the icons change here; Update disables the camera's music source
        // on the next frame.
        PlayerPrefs.SetInt("MuteBackgroundMusic", 1);



    }


    //***********  Method for Unmute Background Music  *************

    public void UnMuteBackgroundMusic()
    {

        backgroundMusicOff.SetActive(false);

        backgroundMusicOn.SetActive(true);

        ButtonClick.Play();

        PlayerPrefs.SetInt("MuteBackgroundMusic", 0);

    }


    //***********  Method for Mute Game Music  *************

    public void MuteGameMusic()
    {

        gameMusicOff.SetActive(true);

        gameMusicOn.SetActive(false);

        ButtonClick.Play();

        PlayerPrefs.SetInt("MuteGameMusic", 1);


    }


    //***********  Method for UnMute Game Music  *************

    public void UnMuteGameMusic()
    {

        gameMusicOff.SetActive(false);

        gameMusicOn.SetActive(true);

        ButtonClick.Play();

        PlayerPrefs.SetInt("MuteGameMusic", 0);

    }



    public void GetCoins()
    {

        WatchVideoPanel.SetActive(true);
    }



    public void BACK()
    {

        WatchVideoPanel.SetActive(false);
    }


    public void WatchVideo()
    {

        // If an ad is available, it plays and the coin panel appears 2 seconds later. Otherwise,
        // the error text is shown for 1 second.
        if (VungleAndroid.isVideoAvailable())
        {
            VungleAndroid.playAd(false, "");

            StartCoroutine(WaitAndActive2(2f));
        }

        else
        {
            connectionErrorText.SetActive(true);

            StartCoroutine(WaitAndActive(1f));

        }




    }


    public void GetCoinsDone()
    {

        // Adds a flat 500 to the saved coins; for example, 120 becomes 620. The total is written
        // back before it is displayed.
        addCoinPoint = 500 + PlayerPrefs.GetFloat("point", 0);

        PlayerPrefs.SetFloat("point", addCoinPoint);

        coinText.text = "" + PlayerPrefs.GetFloat("point", 0);


        getCoinsPanel.SetActive(false);

    }


    /// <summary>
    /// Hides the connection error after the delay started by WatchVideo.
    /// </summary>
    IEnumerator WaitAndActive(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        connectionErrorText.SetActive(false);

    }

    /// <summary>
    /// Swaps the video prompt for the coin panel after the delay; GetCoinsDone then grants the
    /// coins and closes the panel.
    /// </summary>
    IEnumerator WaitAndActive2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        getCoinsPanel.SetActive(true);

        WatchVideoPanel.SetActive(false);

    }



}
