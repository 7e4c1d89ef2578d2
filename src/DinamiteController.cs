using UnityEngine;

/// <summary>
/// Dynamite pickup: touching it sets the shared value to 1; the GameManagerScene scripts and
/// DinamiteBarManager end it after 7 s.
/// </summary>
public class DinamiteController : MonoBehaviour
{
    public static int DinamitePickupValue;

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "carFront" || coll.gameObject.tag == "carLeft" || coll.gameObject.tag == "carRight" || coll.gameObject.tag == "carLeftCorner" || coll.gameObject.tag == "carRightCorner")
        {
            DinamitePickupValue = 1;
            Destroy(gameObject);
        }
    }
}
