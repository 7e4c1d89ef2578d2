/*
 * Resumes a run after game over. Continue unpauses time, refills the timer bar with a 30-second
 * drain, zeroes the nos pickup, restores the static speeds and enemy spawn delay, and hides both
 * game-over panels. A TimerBar must exist when Start runs.
 */
using UnityEngine;

public class ContinueManager : MonoBehaviour
{
    public GameObject GameOverToContinue;
    private TimerBar timebar;
    public GameObject GameOverBar;
    // Use this for initialization
    void Start()
    {
        timebar = FindObjectOfType<TimerBar>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Continue()
    {
        Debug.Log("Continue");
        TimerBar.waitTime = 30f;
        Time.timeScale = 1;
        timebar.content.fillAmount = 1;
        NosController.nosPickupValue = 0;
        TrackMovement.trackMoveSpeed = -80f;
        RoadMovement.RoadMoveSpeed = -100f;
        EnemyCarMove.CarMoveSpeed = 60f;
        EnemyCarGenrator.delayTimer = 1f;
        PowerMove.PowerMoveSpeed = -60f;
        EndPointMove.EndPointMoveSpeed = -34f;
        GameOverToContinue.SetActive(false);
        GameOverBar.SetActive(false);
    }
}
