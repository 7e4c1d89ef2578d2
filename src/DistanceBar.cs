using UnityEngine;
using UnityEngine.UI;

public class DistanceBar : MonoBehaviour
{
    public float fillAmount;
    public Image content;
    private float waitTime = 30f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (DistanceManager.distanceReduce)
        {
            // Drains over 30 s of reduce time only, and never refills here.
            content.fillAmount -= 1 / waitTime * Time.deltaTime;
        }
    }
}
