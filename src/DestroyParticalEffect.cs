using UnityEngine;

public class DestroyParticalEffect : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Destroy with a delay is queued again every frame, but only the first 3 s countdown
        // counts.
        Destroy(gameObject, 3);
    }
}
