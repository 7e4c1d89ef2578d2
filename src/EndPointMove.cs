using UnityEngine;

/// <summary>
/// Moves the end point toward the player along -z; EndPointPosition detects when it passes and
/// moves it back.
/// </summary>
public class EndPointMove : MonoBehaviour
{
	public static float EndPointMoveSpeed = -39f;
    // Start is called before the first frame update
    void Start()
    {
		EndPointMoveSpeed = -39f;
    }

    // Update is called once per frame
    void Update()
    {
		transform.Translate(Vector3.forward * EndPointMoveSpeed * Time.deltaTime);
    }
}
