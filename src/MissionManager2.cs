/*
 * Runs a chain of ten missions and keeps progress under the PlayerPrefs key "missionno2", so the
 * current mission carries over between sessions. Each frame, Update reads that key and shows only
 * the matching mission's Text. It refreshes progress from static values on EnemyCarMove,
 * DistanceManager, EndPointPosition and ScoreManager. When a goal is met it pays a reward through
 * the cached ScoreManager and writes the next key value. Mission 1 is stored as 0 and missions 2
 * to 10 as their own number, so the value 1 is never written, and the last mission writes 0 to
 * restart the chain. Per-mission counters and WaitAndActive coroutines show a "Mission: N" popup,
 * plus an arrow for lane missions, once per component lifetime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;     //This is required for UI purpose//

/// <summary>
/// Every Text field is dereferenced inside each mission block, and the arrow objects inside their
/// lane missions, so all of them need to be assigned in the Inspector.
/// </summary>
public class MissionManager2 : MonoBehaviour
{
    /// <summary>
    /// Stays enabled in every mission, while each of the ten Texts below is enabled only while its
    /// own mission is the active one.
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
    /// Static, so it can be read without an instance; Update rewrites it every frame from the
    /// stored key, giving 1 to 10 whenever the key holds 0 or 2 to 10.
    /// </summary>
    public static int MissionNo;

    /// <summary>
    /// Rewards passed to scoremanager.addScore when the matching mission completes, e.g.
    /// DestroyBusValue 500 is paid when the bus count reaches 15.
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
    /// Found once in Start and used by every completion branch in Update; FindObjectOfType gives
    /// null when the scene has no ScoreManager.
    /// </summary>
    private ScoreManager scoremanager;

    public Text missionPopUp;
    public GameObject missionPopUpText;

    /// <summary>
    /// Each counter starts at its mission number, and that mission's popup block runs only while
    /// the two are equal. The matching coroutine increments it after the wait, and counters only
    /// ever grow, so each popup shows once per component lifetime. They are not saved, so a
    /// reloaded scene shows the current mission's popup again.
    /// </summary>
    private int misiionCounter1 = 1, misiionCounter2 = 2, misiionCounter3 = 3, misiionCounter4 = 4, misiionCounter5 = 5,
    misiionCounter6 = 6, misiionCounter7 = 7, misiionCounter8 = 8, misiionCounter9 = 9, misiionCounter10 = 10;

    /// <summary>
    /// Arrows shown with the popup in lane missions: Center for 4, LeftMost for 5, RightMost for 6,
    /// Left for 7, Right for 8; each is hidden again by that mission's coroutine.
    /// </summary>
    public GameObject ArrowAnimationCenter;
    public GameObject ArrowAnimationLeft;
    public GameObject ArrowAnimationRight;
    public GameObject ArrowAnimationLeftMost;
    public GameObject ArrowAnimationRightMost;
    void Start()
    {
        // Cached here so Update does not search the scene every frame.
        scoremanager = FindObjectOfType<ScoreManager>();

        // Logs the centre-lane distance as it stands at startup, the value mission 4 counts down
        // to zero or below.
        Debug.Log(DistanceManager.CenterLaneDistance);
    }

    void Update()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts at mission 1. The
        // blocks are separate ifs and each rereads the key, so a completed mission that writes the
        // next value lets the next block run in the same frame. Only the 10-to-0 wrap waits a
        // frame, because this block comes first.
        if (PlayerPrefs.GetInt("missionno2") == 0)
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
            // Completion compares the static destroy count with 200 by equality, on a frame when
            // this block runs.
            if (EnemyCarMove.noOfDestroyVehicle == 200)
            {
                scoremanager.addScore(DestroyVehicleValue);
                // Writes 2, which the mission 2 block below reads in this same frame.
                PlayerPrefs.SetInt("missionno2", 2);
            }

            // Stays true until WaitAndActive1 finishes its 2-second wait and raises the counter to
            // 2, so this block re-enables the popup and starts the coroutine on each frame of that
            // window.
            if (misiionCounter1 == 1)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter1;
                StartCoroutine(WaitAndActive1(2f));
            }
        }

        if (PlayerPrefs.GetInt("missionno2") == 2)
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
            // Needs exactly 15 buses; the key then moves straight from 2 to 3.
            if (EnemyCarMove.noOfDestroyBus == 15)
            {
                scoremanager.addScore(DestroyBusValue);
                PlayerPrefs.SetInt("missionno2", 3);
            }

            if (misiionCounter2 == 2)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter2;
                StartCoroutine(WaitAndActive2(2f));
            }
        }

        if (PlayerPrefs.GetInt("missionno2") == 3)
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
            DestroyTruckText.text = "Destroy Truck: " + EnemyCarMove.noOfDestroyTruck + "/15";
            // Same pattern for trucks: exactly 15, then the key moves from 3 to 4.
            if (EnemyCarMove.noOfDestroyTruck == 15)
            {
                scoremanager.addScore(DestroyTruckValue);
                PlayerPrefs.SetInt("missionno2", 4);
            }

            if (misiionCounter3 == 3)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter3;
                StartCoroutine(WaitAndActive3(2f));
            }
        }

        if (PlayerPrefs.GetInt("missionno2") == 4)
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
            // ToString("0") shows the distance with no decimal places, while completion tests the
            // raw value for zero or below.
            CenterLaneText.text = "Center Lane Dist: " + DistanceManager.CenterLaneDistance.ToString("0");
            if (DistanceManager.CenterLaneDistance <= 0)
            {
                scoremanager.addScore(CenterLaneValue);
                PlayerPrefs.SetInt("missionno2", 5);
            }
            // Lane missions also show a direction arrow and keep the popup up for 4 seconds
            // instead of 2.
            if (misiionCounter4 == 4)
            {
                ArrowAnimationCenter.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter4;
                StartCoroutine(WaitAndActive4(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno2") == 5)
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
            // Mission 5 reads LeftLaneDistance, labelled as the leftmost lane, and pairs it with
            // ArrowAnimationLeftMost.
            LeftLaneText.text = "LeftMost Lane Distance: " + DistanceManager.LeftLaneDistance.ToString("0");
            if (DistanceManager.LeftLaneDistance <= 0)
            {
                scoremanager.addScore(LeftLaneValue);
                PlayerPrefs.SetInt("missionno2", 6);
            }
            if (misiionCounter5 == 5)
            {
                ArrowAnimationLeftMost.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter5;
                StartCoroutine(WaitAndActive5(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno2") == 6)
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
            // Mission 6 mirrors mission 5 on the right side, using RightLaneDistance with
            // ArrowAnimationRightMost.
            RightLaneText.text = "RightMost Lane Distance: " + DistanceManager.RightLaneDistance.ToString("0");
            if (DistanceManager.RightLaneDistance <= 0)
            {
                scoremanager.addScore(RightLaneValue);
                PlayerPrefs.SetInt("missionno2", 7);
            }
            if (misiionCounter6 == 6)
            {
                ArrowAnimationRightMost.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter6;
                StartCoroutine(WaitAndActive6(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno2") == 7)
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
            // LeftCenterLaneDistance is labelled as the left lane and pairs with the plain Left
            // arrow, unlike mission 5's LeftLane fields, which mean the leftmost lane.
            LeftCenterLaneText.text = "Left Lane Dist: " + DistanceManager.LeftCenterLaneDistance.ToString("0");
            if (DistanceManager.LeftCenterLaneDistance <= 0)
            {
                scoremanager.addScore(LeftCenterLaneValue);
                PlayerPrefs.SetInt("missionno2", 8);
            }
            if (misiionCounter7 == 7)
            {
                ArrowAnimationLeft.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter7;
                StartCoroutine(WaitAndActive7(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno2") == 8)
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
            // RightCenterLaneDistance is labelled as the right lane and pairs with
            // ArrowAnimationRight.
            RightCenterLaneText.text = "Right Lane Dist: " + DistanceManager.RightCenterLaneDistance.ToString("0");
            if (DistanceManager.RightCenterLaneDistance <= 0)
            {
                scoremanager.addScore(RightCenterLaneValue);
                PlayerPrefs.SetInt("missionno2", 9);
            }
            if (misiionCounter8 == 8)
            {
                ArrowAnimationRight.SetActive(true);
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter8;
                StartCoroutine(WaitAndActive8(4f));
            }
        }

        if (PlayerPrefs.GetInt("missionno2") == 9)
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
            // Both conditions must hold on the same frame: levelCount exactly 3 and
            // PlayerCarCollideValue below 1. For example, 3 laps with PlayerCarCollideValue at 1
            // does not complete.
            if (EndPointPosition.levelCount == 3 && EnemyCarMove.PlayerCarCollideValue < 1)
            {
                scoremanager.addScore(Complete3LevelValue);
                PlayerPrefs.SetInt("missionno2", 10);
            }
            if (misiionCounter9 == 9)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter9;
                StartCoroutine(WaitAndActive9(2f));
            }
        }

        if (PlayerPrefs.GetInt("missionno2") == 10)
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
            // Progress is ScoreManager's static scoreCount, while the reward goes through the
            // instance's addScore.
            Get250CoinsText.text = "Get 250 Coins: " + ScoreManager.scoreCount + "/250";
            // Completes only when scoreCount equals 250 exactly on a frame this block runs.
            if (ScoreManager.scoreCount == 250)
            {
                scoremanager.addScore(Get250CoinsValue);
                // Writing 0 restarts at mission 1 on the next frame. If mission 1's popup already
                // ran in this component's life, its counter is past 1 and that popup does not show
                // again.
                PlayerPrefs.SetInt("missionno2", 0);
            }
            if (misiionCounter10 == 10)
            {
                missionPopUpText.SetActive(true);
                missionPopUp.text = "Mission: " + misiionCounter10;
                StartCoroutine(WaitAndActive10(2f));
            }
        }
    }
    /// <summary>
    /// WaitForSeconds uses scaled time; after the wait this hides the popup and raises
    /// misiionCounter1 so Update stops re-showing it.
    /// </summary>
    IEnumerator WaitAndActive1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter1++;
    }

    /// <summary>
    /// Same as WaitAndActive1, for mission 2's counter.
    /// </summary>
    IEnumerator WaitAndActive2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter2++;
    }

    /// <summary>
    /// Same as WaitAndActive1, for mission 3's counter.
    /// </summary>
    IEnumerator WaitAndActive3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter3++;
    }

    /// <summary>
    /// Also hides the centre arrow that the mission 4 block turned on; Update starts it with 4
    /// seconds.
    /// </summary>
    IEnumerator WaitAndActive4(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationCenter.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter4++;
    }

    /// <summary>
    /// Hides the leftmost-lane arrow from mission 5 along with the popup.
    /// </summary>
    IEnumerator WaitAndActive5(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationLeftMost.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter5++;
    }

    /// <summary>
    /// Hides the rightmost-lane arrow from mission 6 along with the popup.
    /// </summary>
    IEnumerator WaitAndActive6(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationRightMost.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter6++;
    }

    /// <summary>
    /// Hides the left arrow from mission 7 along with the popup.
    /// </summary>
    IEnumerator WaitAndActive7(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationLeft.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter7++;
    }

    /// <summary>
    /// Hides the right arrow from mission 8 along with the popup.
    /// </summary>
    IEnumerator WaitAndActive8(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ArrowAnimationRight.SetActive(false);
        missionPopUpText.SetActive(false);
        misiionCounter8++;
    }

    /// <summary>
    /// Mission 9 has no arrow, so only the popup is hidden before the counter moves past 9.
    /// </summary>
    IEnumerator WaitAndActive9(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter9++;
    }

    /// <summary>
    /// Mission 10 has no arrow; raising its counter past 10 stops its popup for the rest of this
    /// component's life.
    /// </summary>
    IEnumerator WaitAndActive10(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        missionPopUpText.SetActive(false);
        misiionCounter10++;
    }
}
