using UnityEngine;

public class BillBoardGenrater : MonoBehaviour
{
    public GameObject BillBoard;
    public float delayTimer;
    private float timer;
    // Use this for initialization
    void Start()
    {
        // First spawn happens delayTimer seconds after start, then repeats at that interval.
        timer = delayTimer;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Runs in FixedUpdate, where deltaTime equals the fixed timestep.
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            Instantiate(BillBoard, transform.position, transform.rotation);
            timer = delayTimer;
        }
    }
}
