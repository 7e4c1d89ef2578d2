/*
 * Runs a looping chain of ten missions whose current step is stored in the PlayerPrefs key
 * "missionno3", so progress survives restarts. Update reads that key every frame and runs the
 * matching block. The block shows only its own progress Text, refreshes it from static counters on
 * EnemyCarMove, DistanceManager, EndPointPosition or ScoreManager, and, once the goal is met, pays
 * a reward through the ScoreManager found in Start and writes the next step. The steps are 0, then
 * 2 through 10, and step 10 writes 0 again. On entering a step, a popup (and an arrow for lane
 * missions) appears and a coroutine later hides it and bumps that step's counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionManager3 : MonoBehaviour
{
    /// <summary>
    /// Each mission has its own Text; the active block enables only its Text plus MissionNoText and
    /// disables the other nine, so progress left over from an earlier step never stays on screen.
    /// </summary>
    public Text MissionNoText;
    public Text DestroyVehicleText;
    public Text DestroyBusText;
    public Text DestroyTruckText;
    public Text CenterLaneText;
    public Text LeftLaneText;
    public Text RightLaneText;
    public Text LeftCenterLaneText;
    public Text RightCenterLaneText;
    public Text Complete3LevelText;
    public Text Get250CoinsText;

    /// <summary>
    /// Reward amounts passed to ScoreManager.addScore when the matching mission's goal is reached,
    /// e.g. 250 for destroying 200 vehicles and 1000 for each of the last two missions.
    /// </summary>
    private int DestroyVehicleValue = 250;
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
    /// Static, so other classes can read the displayed mission number without a reference; the
    /// active block rewrites it every frame, giving 1 to 10 in order.
    /// </summary>
    public static int MissionNo;
    private ScoreManager scoremanager;

    /// <summary>
    /// Popup gates: each starts equal to its mission number, so its block's "counter == n" check
    /// passes on entry, and the matching WaitAndActive coroutine adds 1 so the check fails from
    /// then on. They are not saved, so a new scene instance shows the current step's popup again.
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

    /// <summary>
    /// The popup object and the arrows are toggled with SetActive, while missionPopUp holds the
    /// popup's text, which is rewritten with the mission number.
    /// </summary>
    public Text missionPopUp;
    public GameObject missionPopUpText;
    public GameObject ArrowAnimationCenter;
    public GameObject ArrowAnimationLeft;
    public GameObject ArrowAnimationRight;
    public GameObject ArrowAnimationLeftMost;
    public GameObject ArrowAnimationRightMost;

    private void Start()
    {
        // Looked up once here; every reward branch in Update dereferences it, so a ScoreManager
        // must exist in the scene before a goal is reached.
        scoremanager = FindObjectOfType<ScoreManager>();

        Debug.Log(DistanceManager.CenterLaneDistance);
    }

    /// <summary>
    /// The checks are separate ifs rather than else-ifs, and each one re-reads the key. A block
    /// that writes the next step therefore lets the following block run in the same frame, e.g.
    /// step 0 sets 2 and the step-2 block runs at once. Step 10 writes 0, but that block comes
    /// earlier, so step 0 resumes on the next frame.
    /// </summary>
    private void Update()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts at mission 1.
        if (PlayerPrefs.GetInt("missionno3") == 0)
        {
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
            MissionNo = 1;
            MissionNoText.text = "Mission: " + MissionNo;
            
            DestroyVehicleText.text = "Destroy Vehicles: " + EnemyCarMove.noOfDestroyVehicle + "/200";
            // The goal is met only when the count is exactly 200. Moving the key to 2 right after
            // addScore makes the reward pay once, because this block no longer matches.
            if (EnemyCarMove.noOfDestroyVehicle == 200)
            {
                scoremanager.addScore(DestroyVehicleValue);
                PlayerPrefs.SetInt("missionno3", 2);
            }

            /////to show mission
            if (misiionCounter1 == 1)
            {                
                // The gate stays at 1 until the first coroutine's 2-second wait ends, so Update
                // starts one coroutine each frame during that time. Every one of them adds 1 when
                // it finishes, so the counter only grows and the popup cannot reappear, not even
                // when the chain loops back to step 0.
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter1;
                StartCoroutine(WaitAndActive1(2f));
            }
        }
                
        if (PlayerPrefs.GetInt("missionno3") == 2)
        {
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
            
            DestroyBusText.text = "Destroy Bus: " + EnemyCarMove.noOfDestroyBus + "/15";            
            // Exact match on 15 destroyed buses moves the chain to step 3, whose block then runs
            // in this same frame.
            if (EnemyCarMove.noOfDestroyBus == 15)
            {
                scoremanager.addScore(DestroyBusValue);
                PlayerPrefs.SetInt("missionno3", 3);
            }

            /////to show mission
            if (misiionCounter2 == 2)
            {                
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter2;
                StartCoroutine(WaitAndActive2(2f));
            }
        }        

        if (PlayerPrefs.GetInt("missionno3") == 3)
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
            
            // Same pattern as the bus mission, with the truck counter and a target of 15;
            // completion writes 4.
            DestroyTruckText.text = "Destroy Truck: " + EnemyCarMove.noOfDestroyTruck + "/15";            
            if (EnemyCarMove.noOfDestroyTruck == 15)
            {
                scoremanager.addScore(DestroyTruckValue);
                PlayerPrefs.SetInt("missionno3", 4);
            }

            /////to show mission
            if (misiionCounter3 == 3)
            {                
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter3;
                StartCoroutine(WaitAndActive3(2f));
            }
        }

        if (PlayerPrefs.GetInt("missionno3") == 4)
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

            // ToString("0") rounds the float distance to a whole number for display, e.g. 12.6
            // shows as 13.
            CenterLaneText.text = "Center Lane Dist: " + DistanceManager.CenterLaneDistance.ToString("0"); 
            // The lane counter is treated as a remaining distance: the mission completes once it
            // drops to zero or below, not on an exact value, so overshooting below zero still
            // completes it.
            if (DistanceManager.CenterLaneDistance <= 0)
            {
                scoremanager.addScore(CenterLaneValue);
                PlayerPrefs.SetInt("missionno3", 5);
            }

            /////to show mission and arrow
            if (misiionCounter4 == 4)
            {
                // The lane missions also show a direction arrow and wait 4 seconds instead of 2;
                // WaitAndActive4 hides both the arrow and the popup.
                ArrowAnimationCenter.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter4;
                StartCoroutine(WaitAndActive4(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno3") == 5)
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

            // The "LeftMost" label and the ArrowAnimationLeftMost arrow go with
            // DistanceManager.LeftLaneDistance, while LeftCenterLaneDistance in step 7 uses
            // ArrowAnimationLeft.
            LeftLaneText.text = "LeftMost Lane Distance: " + DistanceManager.LeftLaneDistance.ToString("0"); 
            if (DistanceManager.LeftLaneDistance <= 0)
            {
                scoremanager.addScore(LeftLaneValue);
                PlayerPrefs.SetInt("missionno3", 6);
            }

            /////to show mission and arrow
            if (misiionCounter5 == 5)
            {
                ArrowAnimationLeftMost.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter5;
                StartCoroutine(WaitAndActive5(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno3") == 6)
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

            // The rightmost lane follows the same remaining-distance rule and moves the chain to
            // step 7.
            RightLaneText.text = "RightMost Lane Distance: " + DistanceManager.RightLaneDistance.ToString("0"); 
            if (DistanceManager.RightLaneDistance <= 0)
            {
                scoremanager.addScore(RightLaneValue);
                PlayerPrefs.SetInt("missionno3", 7);
            }

            /////to show mission and arrow
            if (misiionCounter6 == 6)
            {
                ArrowAnimationRightMost.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter6;
                StartCoroutine(WaitAndActive6(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno3") == 7)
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

            // Step 7 reads LeftCenterLaneDistance but labels it "Left Lane"; the reward is
            // LeftCenterLaneValue (750).
            LeftCenterLaneText.text = "Left Lane Dist: " + DistanceManager.LeftCenterLaneDistance.ToString("0"); 
            if (DistanceManager.LeftCenterLaneDistance <= 0)
            {
                scoremanager.addScore(LeftCenterLaneValue);
                PlayerPrefs.SetInt("missionno3", 8);
            }

            /////to show mission and arrow
            if (misiionCounter7 == 7)
            {
                ArrowAnimationLeft.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter7;
                StartCoroutine(WaitAndActive7(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno3") == 8)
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

            // Step 8 mirrors step 7 for the right-center lane and pays 750 before moving to step
            // 9.
            RightCenterLaneText.text = "Right Lane Dist: " + DistanceManager.RightCenterLaneDistance.ToString("0"); 
            if (DistanceManager.RightCenterLaneDistance <= 0)
            {
                scoremanager.addScore(RightCenterLaneValue);
                PlayerPrefs.SetInt("missionno3", 9);
            }

            /////to show mission and arrow
            if (misiionCounter8 == 8)
            {
                ArrowAnimationRight.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter8;
                StartCoroutine(WaitAndActive8(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno3") == 9)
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

            Complete3LevelText.text = "Drive 3laps\nwithout hit enemy: " + EndPointPosition.levelCount + "/3"; 
            // Both conditions must hold in the same frame: exactly 3 counted levels and a
            // collision value below 1. With levelCount at 3 and one hit recorded, the step does
            // not complete.
            if (EndPointPosition.levelCount == 3 && EnemyCarMove.PlayerCarCollideValue < 1)
            {
                scoremanager.addScore(Complete3LevelValue);
                PlayerPrefs.SetInt("missionno3", 10);
            }

            /////to show mission
            if (misiionCounter9 == 9)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter9;
                StartCoroutine(WaitAndActive9(2f));
            }
        }

        if (PlayerPrefs.GetInt("missionno3") == 10)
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

            // Progress reads the static ScoreManager.scoreCount, while the reward goes through the
            // instance found in Start.
            Get250CoinsText.text = "Get 250 Coins: " + ScoreManager.scoreCount + "/250"; 
            // Completes only when scoreCount equals exactly 250. Writing 0 restarts the chain at
            // mission 1, and the popup gates are not reset, so repeated missions show no popup.
            if (ScoreManager.scoreCount == 250)
            {
                scoremanager.addScore(Get250CoinsValue);                
                PlayerPrefs.SetInt("missionno3", 0);
            }

            /////to show mission
            if (misiionCounter10 == 10)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter10;
                StartCoroutine(WaitAndActive10(2f));
            }
        }
    }

    /// <summary>
    /// Waits waitTime seconds of scaled game time, then hides the shared popup and advances gate 1.
    /// Because Update can start several of these, each one that finishes hides the popup again and
    /// adds another 1.
    /// </summary>
    IEnumerator WaitAndActive1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter1 += 1;
    }

    IEnumerator WaitAndActive2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter2 += 1;
    }

    IEnumerator WaitAndActive3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter3 += 1;
    }

    /// <summary>
    /// The lane-mission coroutines also turn off their own arrow before hiding the popup. Each is
    /// paired with the arrow its Update block switched on, e.g. this one with ArrowAnimationCenter
    /// for mission 4.
    /// </summary>
    IEnumerator WaitAndActive4(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationCenter.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter4 += 1;
    }
    IEnumerator WaitAndActive5(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationLeftMost.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter5 += 1;
    }
    IEnumerator WaitAndActive6(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationRightMost.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter6 += 1;
    }
    IEnumerator WaitAndActive7(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationLeft.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter7 += 1;
    }
    IEnumerator WaitAndActive8(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationRight.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter8 += 1;
    }

    /// <summary>
    /// Same as WaitAndActive1, but for mission 9's gate.
    /// </summary>
    IEnumerator WaitAndActive9(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter9 += 1;
    }

    /// <summary>
    /// Closes mission 10's popup; afterwards no popup gate is at its starting value, so no popup
    /// appears again.
    /// </summary>
    IEnumerator WaitAndActive10(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter10 += 1;
    }
}
