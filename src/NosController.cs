using UnityEngine;

/// <summary>
/// Nitro pickup: each one the car touches adds one to the shared count; three start the boost that
/// the GameManagerScene scripts run, and NosBarManager sets it back to 0.
/// </summary>
public class NosController : MonoBehaviour
{
    public static int nosPickupValue;
    private bool pickedUp;

    void OnTriggerEnter(Collider coll)
    {
        // The same five car collider tags as CoinPickUp, counted once.
        if (!pickedUp && (coll.gameObject.tag == "carFront" || coll.gameObject.tag == "carLeft" || coll.gameObject.tag == "carRight" || coll.gameObject.tag == "carLeftCorner" || coll.gameObject.tag == "carRightCorner"))
        {
            pickedUp = true;
            nosPickupValue++;
            Destroy(gameObject);
        }
    }
}
