using UnityEngine;
using UnityEngine.UI;

public class DinamiteBarManager : MonoBehaviour
{
    public float fillAmount;
    public Image content;
    private float waitTime = 7f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Empties the bar over waitTime seconds: 1/7 of the bar per second, about 0.024 at 60 fps.
        content.fillAmount -= 1 / waitTime * Time.deltaTime;
        if (content.fillAmount <= 0f)
        {
            // Refills and clears the pickup flag together, so each pickup lasts one full 7 s bar.
            content.fillAmount = 1;
            DinamiteController.DinamitePickupValue = 0;
        }
    }
}
