using UnityEngine;
using UnityEngine.UI;

public class NosBarManager : MonoBehaviour
{
    public float fillAmount;
    public Image content;
    private float waitTime = 10f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // One full bar is 10 s; at zero the bar resets and the boost ends.
        content.fillAmount -= 1 / waitTime * Time.deltaTime;
        if (content.fillAmount <= 0f)
        {
            content.fillAmount = 1;
            NosController.nosPickupValue = 0;
        }
    }
}
