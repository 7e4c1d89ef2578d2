/*
 * Runs a ten-step mission chain whose current step is saved in PlayerPrefs under "missionno", so
 * progress survives between sessions. Each frame, Update reads the saved step, shows only that
 * mission's goal label, and refreshes its progress from static counters kept by other classes.
 * When the goal is met, it pays a reward through ScoreManager and saves the next step. The saved
 * values run 0, 2, 3 … 10 and then wrap back to 0, so 1 is never stored. Each mission's popup is
 * gated by its own counter field, and a coroutine hides the popup after a delay and moves that
 * counter past its gate value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionManager1 : MonoBehaviour
{


    /// <summary>
    /// Shows "Mission: N" for the active step; every mission block enables it and rewrites it each
    /// frame.
    /// </summary>
    public Text MissionNoText;

    /// <summary>
    /// The ten goal labels below are mutually exclusive: each mission block enables exactly one of
    /// them and disables the other nine, so only the active goal is visible.
    /// </summary>
    public Text DestroyVehicleText;
    public Text DestroyBusText;
    public Text DestroyTruckText;

    /// <summary>
    /// Labels for the three lane-distance missions (4, 5 and 6), whose goals are met once the
    /// matching DistanceManager value drops to zero or below.
    /// </summary>
    public Text CenterLaneText;
    public Text LeftLaneText;
    public Text RightLaneText;

    /// <summary>
    /// Labels for missions 7 and 8; their on-screen wording says "Left Lane" and "Right Lane",
    /// while they read the LeftCenter and RightCenter distances.
    /// </summary>
    public Text LeftCenterLaneText;
    public Text RightCenterLaneText;

    /// <summary>
    /// Goal label for mission 9, which needs three laps with no enemy collision.
    /// </summary>
    public Text Complete3LevelText;


    /// <summary>
    /// Goal label for mission 10, which compares ScoreManager.scoreCount with 250.
    /// </summary>
    public Text Get250CoinsText;

    /// <summary>
    /// Static mirror of the displayed mission number, 1 to 10, rewritten every frame by the active
    /// block; unlike the saved step, mission 1 is 1 here while its stored value is 0.
    /// </summary>
    public static int MissionNo;
   
    //reward value
    private int DestroyVehicleValue = 250;
    /// <summary>
    /// Reward grows with difficulty: 250 for vehicles, then 500 for buses, 750 for trucks, 500 per
    /// outer lane, 750 per inner lane, and 1000 for each of the last two missions.
    /// </summary>
    private int DestroyBusValue = 500;
    private int DestroyTruckValue = 750;

    private int CenterLaneValue = 500;
    private int LeftLaneValue = 500;
    private int RightLaneValue = 500;

    private int LeftCenterLaneValue = 750;
    private int RightCenterLaneValue = 750;

    private int Complete3LevelValue = 1000;

    private int Get250CoinsValue = 1000;

    /// <summary>
    /// Found once in Start and used by every block to pay rewards; if no ScoreManager exists in the
    /// scene, the first completed mission throws when addScore is called.
    /// </summary>
    private ScoreManager scoremanager;

    /// <summary>
    /// missionPopUp holds the popup's text, and missionPopUpText is the GameObject toggled to show
    /// or hide it.
    /// </summary>
    public Text missionPopUp;
    public GameObject missionPopUpText;

    /// <summary>
    /// Direction hints shown only with the lane popups: Center for mission 4, LeftMost for 5,
    /// RightMost for 6, Left for 7 and Right for 8.
    /// </summary>
    public GameObject ArrowAnimationCenter;
    public GameObject ArrowAnimationRight;
    public GameObject ArrowAnimationLeft;
    public GameObject ArrowAnimationRightMost;
    public GameObject ArrowAnimationLeftMost;

    /// <summary>
    /// Each counter starts equal to its mission number, and the popup block shows only while that
    /// equality holds. After the first WaitAndActive coroutine for a mission finishes, the counter
    /// is incremented and the popup stops. Nothing in this class resets them, so each popup appears
    /// once for the lifetime of this component.
    /// </summary>
    private int misiionCounter1 = 1;
    private int misiionCounter2 = 2;
    private int misiionCounter3 = 3;
    private int misiionCounter4 = 4;
    private int misiionCounter5 = 5;
    private int misiionCounter6 = 6;
    private int misiionCounter7 = 7;
    private int misiionCounter8 = 8;
    private int misiionCounter9 = 9;
    private int misiionCounter10 = 10;



    // Start is called before the first frame update
    void Start()
    {

        // Cached here because Update would otherwise need to search the scene every frame.
        scoremanager = FindObjectOfType<ScoreManager>();
        // Logs the starting center-lane distance, the value mission 4 counts down from.
        Debug.Log(DistanceManager.CenterLaneDistance);
    }

    // Update is called once per frame
    void Update()
    {

        //Mission 1    
        if (PlayerPrefs.GetInt("missionno") == 0)
        {
           
            // PlayerPrefs.GetInt returns 0 when the key is missing, so a fresh save lands in this
            // block and starts at mission 1.
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = true;
                DestroyBusText.enabled = false;
                DestroyTruckText.enabled = false;
                CenterLaneText.enabled = false;
                LeftLaneText.enabled = false;
                RightLaneText.enabled = false;
                LeftCenterLaneText.enabled = false;
                RightCenterLaneText.enabled = false;
                Complete3LevelText.enabled = false;
                Get250CoinsText.enabled = false;
            // The stored step for this mission is 0, but it is displayed as 1.
            MissionNo = 1;
            MissionNoText.text = "Mission: " + MissionNo;
            // Progress is read from static counters on EnemyCarMove, so the text updates without
            // any event from that class.
            DestroyVehicleText.text = "Destroy Vehicles: " + EnemyCarMove.noOfDestroyVehicle + "/200";

            // Exact equality, so the reward fires only while the count is exactly 200; if the
            // count jumps past 200 in one step, this check never succeeds.
            if (EnemyCarMove.noOfDestroyVehicle == 200)
            {
                      
                scoremanager.addScore(DestroyVehicleValue);
              
                // Jumps straight to 2, not 1. Because the following blocks are separate ifs, the
                // mission 2 block runs later in this same frame, so the goal label switches with
                // no frame in between.
                PlayerPrefs.SetInt("missionno", 2);  
                
            }

            // popup text show
            if (misiionCounter1 == 1)
            {
                // Shows the popup and starts a coroutine every frame while the counter still
                // equals 1. The first coroutine to finish hides the popup and increments the
                // counter, which closes this gate.
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter1;
                // Two-second delay for the plain popups; the lane missions use four seconds so the
                // arrow hint stays up longer.
                StartCoroutine(WaitAndActive1(2));
            }
        }


       
        //Mission 2   
        if (PlayerPrefs.GetInt("missionno") == 2)
        {
            
            // Same layout as mission 1, except that only the bus label is visible.
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = false;
            DestroyBusText.enabled = true;
            DestroyTruckText.enabled = false;
            CenterLaneText.enabled = false;
            LeftLaneText.enabled = false;
            RightLaneText.enabled = false;
            LeftCenterLaneText.enabled = false;
            RightCenterLaneText.enabled = false;
            Complete3LevelText.enabled = false;
            Get250CoinsText.enabled = false;
            MissionNo = 2;
            MissionNoText.text = "Mission: " + MissionNo;
            // Goal is 15 buses, checked by exact equality below.
            DestroyBusText.text = "Destroy Bus: " + EnemyCarMove.noOfDestroyBus + "/15";
     
            if (EnemyCarMove.noOfDestroyBus == 15)
            {
                scoremanager.addScore(DestroyBusValue);
                
                // Saving 3 makes the mission 3 block below run in this same Update call.
                PlayerPrefs.SetInt("missionno", 3);  
               
            }

            // popup text show
            if (misiionCounter2 == 2)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter2;
                StartCoroutine(WaitAndActive2(2));
            }
        }



        //Mission 3   
        if (PlayerPrefs.GetInt("missionno") == 3)
        {
           
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = false;
            DestroyBusText.enabled = false;
            DestroyTruckText.enabled = true;
            CenterLaneText.enabled = false;
            LeftLaneText.enabled = false;
            RightLaneText.enabled = false;
            LeftCenterLaneText.enabled = false;
            RightCenterLaneText.enabled = false;
            Complete3LevelText.enabled = false;
            Get250CoinsText.enabled = false;
            MissionNo = 3;
            MissionNoText.text = "Mission: " + MissionNo;
            // Goal is 15 trucks, read from EnemyCarMove's static count.
            DestroyTruckText.text = "Destroy Truck: " + EnemyCarMove.noOfDestroyTruck + "/15";
           
            if (EnemyCarMove.noOfDestroyTruck == 15)
            {
                scoremanager.addScore(DestroyTruckValue);
                
                // Advances to the first lane mission, which DistanceManager counts down.
                PlayerPrefs.SetInt("missionno", 4);  
              
            }

            // popup text show
            if (misiionCounter3 == 3)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter3;
                StartCoroutine(WaitAndActive3(2));
            }

        }



        //Mission 4   
        if (PlayerPrefs.GetInt("missionno") == 4)
        {
   
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = false;
            DestroyBusText.enabled = false;
            DestroyTruckText.enabled = false;
            CenterLaneText.enabled = true;
            LeftLaneText.enabled = false;
            RightLaneText.enabled = false;
            LeftCenterLaneText.enabled = false;
            RightCenterLaneText.enabled = false;
            Complete3LevelText.enabled = false;
            Get250CoinsText.enabled = false;
            MissionNo = 4;
            MissionNoText.text = "Mission: " + MissionNo;
            // Format "0" rounds the distance to a whole number for display.
            CenterLaneText.text = "Center Lane Dist: " + DistanceManager.CenterLaneDistance.ToString("0");
  

            // Uses "<= 0" instead of equality, so a countdown that overshoots below zero still
            // completes the mission.
            if (DistanceManager.CenterLaneDistance <= 0)
            {
                scoremanager.addScore(CenterLaneValue);
               
                // As with every completion, the score is added in the same frame the next step is
                // saved; once saved, this block no longer runs.
                PlayerPrefs.SetInt("missionno", 5);  
              
            }

            // popup text show
            if (misiionCounter4 == 4)
            {             
                // The lane missions also show an arrow, which WaitAndActive4 hides together with
                // the popup.
                ArrowAnimationCenter.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter4;
                // Four seconds instead of two, which keeps the arrow hint on screen longer.
                StartCoroutine(WaitAndActive4(4));
            }

        }



        //Mission 5   
        if (PlayerPrefs.GetInt("missionno") == 5)
        {
           
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = false;
            DestroyBusText.enabled = false;
            DestroyTruckText.enabled = false;
            CenterLaneText.enabled = false;
            LeftLaneText.enabled = true;
            RightLaneText.enabled = false;
            LeftCenterLaneText.enabled = false;
            RightCenterLaneText.enabled = false;
            Complete3LevelText.enabled = false;
            Get250CoinsText.enabled = false;
            MissionNo = 5;
            MissionNoText.text = "Mission: " + MissionNo;
            // Mission 5 tracks the left-most lane and pairs with the LeftMost arrow.
            LeftLaneText.text = "LeftMost Lane Distance: " + DistanceManager.LeftLaneDistance.ToString("0");


            // Completes once LeftLaneDistance reaches zero or below, then the step moves to 6.
            if (DistanceManager.LeftLaneDistance <= 0)
            {
                scoremanager.addScore(LeftLaneValue);
                
                PlayerPrefs.SetInt("missionno", 6);  

            }

            // popup text show
            if (misiionCounter5 == 5)
            {
                // LeftMost arrow, hidden again in WaitAndActive5.
                ArrowAnimationLeftMost.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter5;
                StartCoroutine(WaitAndActive5(4));
                  
            }
        }



        //Mission 6  
        if (PlayerPrefs.GetInt("missionno") == 6)
        {
       
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = false;
            DestroyBusText.enabled = false;
            DestroyTruckText.enabled = false;
            CenterLaneText.enabled = false;
            LeftLaneText.enabled = false;
            RightLaneText.enabled = true;
            LeftCenterLaneText.enabled = false;
            RightCenterLaneText.enabled = false;
            Complete3LevelText.enabled = false;
            Get250CoinsText.enabled = false;
            MissionNo = 6;
            MissionNoText.text = "Mission: " + MissionNo;
            // Mission 6 mirrors mission 5 for the right-most lane.
            RightLaneText.text = "RightMost Lane Distance: " + DistanceManager.RightLaneDistance.ToString("0");
            //adding score
            if (DistanceManager.RightLaneDistance <= 0)
            {
                scoremanager.addScore(RightLaneValue);
              
                PlayerPrefs.SetInt("missionno", 7);  

            }

            // popup text show
            if (misiionCounter6 == 6)
            {
                // RightMost arrow, hidden again in WaitAndActive6.
                ArrowAnimationRightMost.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter6;
                StartCoroutine(WaitAndActive6(4));
                
            }
        }



        //Mission 7 
        if (PlayerPrefs.GetInt("missionno") == 7)
        {
           
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = false;
            DestroyBusText.enabled = false;
            DestroyTruckText.enabled = false;
            CenterLaneText.enabled = false;
            LeftLaneText.enabled = false;
            RightLaneText.enabled = false;
            LeftCenterLaneText.enabled = true;
            RightCenterLaneText.enabled = false;
            Complete3LevelText.enabled = false;
            Get250CoinsText.enabled = false;
            MissionNo = 7;
            MissionNoText.text = "Mission: " + MissionNo;
            // Reads LeftCenterLaneDistance and pairs with the plain Left arrow, not LeftMost.
            LeftCenterLaneText.text = "Left Lane Dist: " + DistanceManager.LeftCenterLaneDistance.ToString("0");
            //adding score
            if (DistanceManager.LeftCenterLaneDistance <= 0)
            {
                scoremanager.addScore(LeftCenterLaneValue);
               
                PlayerPrefs.SetInt("missionno", 8);  

            }

            // popup text show
            if (misiionCounter7 == 7)
            {
                ArrowAnimationLeft.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter7;
                StartCoroutine(WaitAndActive7(4));
               
            }
        }



        //Mission 8 
        if (PlayerPrefs.GetInt("missionno") == 8)
        {
     
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = false;
            DestroyBusText.enabled = false;
            DestroyTruckText.enabled = false;
            CenterLaneText.enabled = false;
            LeftLaneText.enabled = false;
            RightLaneText.enabled = false;
            LeftCenterLaneText.enabled = false;
            RightCenterLaneText.enabled = true;
            Complete3LevelText.enabled = false;
            Get250CoinsText.enabled = false;
            MissionNo = 8;
            MissionNoText.text = "Mission: " + MissionNo;
            // Reads RightCenterLaneDistance and pairs with the plain Right arrow.
            RightCenterLaneText.text = "Right Lane Dist: " + DistanceManager.RightCenterLaneDistance.ToString("0");
            //adding score
            if (DistanceManager.RightCenterLaneDistance <= 0)
            {
                scoremanager.addScore(RightCenterLaneValue);
               
                PlayerPrefs.SetInt("missionno", 9);  
            }

            // popup text show
            if (misiionCounter8 == 8)
            {
                ArrowAnimationRight.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter8;
                StartCoroutine(WaitAndActive8(4));
                
            }
        }



        //Mission 9 
        if (PlayerPrefs.GetInt("missionno") == 9)
        {
       
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = false;
            DestroyBusText.enabled = false;
            DestroyTruckText.enabled = false;
            CenterLaneText.enabled = false;
            LeftLaneText.enabled = false;
            RightLaneText.enabled = false;
            LeftCenterLaneText.enabled = false;
            RightCenterLaneText.enabled = false;
            Complete3LevelText.enabled = true;
            Get250CoinsText.enabled = false;
            MissionNo = 9;
            MissionNoText.text = "Mission: " + MissionNo;
            // The newline splits the goal text across two lines of the label.
            Complete3LevelText.text = "Drive 3laps\nwithout hit enemy: " + EndPointPosition.levelCount+"/3";
            //adding score
            if (EndPointPosition.levelCount == 3 && EnemyCarMove.PlayerCarCollideValue < 1)
            {
                // Pays only when levelCount is exactly 3 and PlayerCarCollideValue is still below
                // 1. For example, 3 laps with one collision gives 3 == 3 but 1 < 1 is false, so no
                // reward is paid and the step stays at 9.
                scoremanager.addScore(Complete3LevelValue);
               
                // Advances to the final coin mission.
                PlayerPrefs.SetInt("missionno", 10);  
            }

            // popup text show
            if (misiionCounter9 == 9)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter9;
                StartCoroutine(WaitAndActive9(2));
            }
        }


        //Mission 10 
        if (PlayerPrefs.GetInt("missionno") == 10)
        {
            
            MissionNoText.enabled = true;
            DestroyVehicleText.enabled = false;
            DestroyBusText.enabled = false;
            DestroyTruckText.enabled = false;
            CenterLaneText.enabled = false;
            LeftLaneText.enabled = false;
            RightLaneText.enabled = false;
            LeftCenterLaneText.enabled = false;
            RightCenterLaneText.enabled = false;
            Complete3LevelText.enabled = false;
            Get250CoinsText.enabled = true;
            MissionNo = 10;
            MissionNoText.text = "Mission: " + MissionNo;
            // Shows ScoreManager's static scoreCount against a target of 250.
            Get250CoinsText.text = "Get 250 Coins: " + ScoreManager.scoreCount + "/250";
            //adding score
            if (ScoreManager.scoreCount == 250)
            {
                // Pays only while scoreCount is exactly 250, so a count that skips from below 250
                // to above it leaves the mission open.
                scoremanager.addScore(Get250CoinsValue);
               
                // Writes 0, which wraps the chain back to mission 1. The mission 1 block is above
                // this one, so it runs on the next frame, not this one. Its popup does not show
                // again, because misiionCounter1 has already moved past 1.
                PlayerPrefs.SetInt("missionno", 0);  

            }

            // popup text show
            if (misiionCounter10 == 10)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter10;
                // Last popup. No later block exists, so after completion nothing else runs until
                // the next frame.
                StartCoroutine(WaitAndActive10(2));
            }
        }
    
    }



    //Text hide while with time.
    private IEnumerator WaitAndActive1(float waitTime)
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 holds the popup on screen until
        // time resumes.
        yield return new WaitForSeconds(waitTime);

        // Hiding the shared popup object here also hides any other mission's popup text shown in
        // the meantime, since every mission uses this one object.
        missionPopUpText.SetActive(false);

        // Moves the counter off 1 so the gate in Update stops reopening the popup. Coroutines
        // started on later frames before this one finished still run and increment it further.
        misiionCounter1++;


    }

    private IEnumerator WaitAndActive2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        missionPopUpText.SetActive(false);

        misiionCounter2++;


    }

    private IEnumerator WaitAndActive3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        missionPopUpText.SetActive(false);

        misiionCounter3++;


    }


    private IEnumerator WaitAndActive4(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Hides the arrow first and then the popup, both after the same delay, so they disappear
        // in the same frame.
        ArrowAnimationCenter.SetActive(false);
        missionPopUpText.SetActive(false);

        misiionCounter4++;


    }


    private IEnumerator WaitAndActive5(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationLeftMost.SetActive(false);
        missionPopUpText.SetActive(false);

        misiionCounter5++;


    }

    private IEnumerator WaitAndActive6(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationRightMost.SetActive(false);
        missionPopUpText.SetActive(false);

        misiionCounter6++;


    }

    private IEnumerator WaitAndActive7(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationLeft.SetActive(false);
        missionPopUpText.SetActive(false);

        misiionCounter7++;


    }

    private IEnumerator WaitAndActive8(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationRight.SetActive(false);
        missionPopUpText.SetActive(false);

        misiionCounter8++;


    }

    private IEnumerator WaitAndActive9(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        missionPopUpText.SetActive(false);

        // Same pattern as the other coroutines; after this runs, misiionCounter9 no longer equals
        // 9, so the mission 9 popup is not shown again.
        misiionCounter9++;


    }

    private IEnumerator WaitAndActive10(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        missionPopUpText.SetActive(false);

        // Closes the gate for the final popup; there is no reset, so a second pass through mission
        // 10 shows no popup.
        misiionCounter10++;


    }




}
