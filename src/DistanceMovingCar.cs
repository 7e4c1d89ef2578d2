using UnityEngine;

/// <summary>
/// Slides the progress-bar car marker to the right; DistanceManager moves it back to its start each
/// lap.
/// </summary>
public class DistanceMovingCar : MonoBehaviour
{
	public static float distanceCarMoveSpeed = 4f;

    // Start is called before the first frame update
    void Start()
    {
		distanceCarMoveSpeed = 4f;
    }

    // Update is called once per frame
    void Update()
    {
		transform.Translate (Vector3.right * distanceCarMoveSpeed * Time.deltaTime);
    }
}
