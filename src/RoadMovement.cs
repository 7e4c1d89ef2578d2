using UnityEngine;

/// <summary>
/// Moves a road tile toward the player along z; once a whole tile length has passed behind, it
/// moves ahead by two, so two tiles make an endless road.
/// </summary>
public class RoadMovement : MonoBehaviour
{
    public static float RoadMoveSpeed = -100f;
    public float tileLength;

    // Start is called before the first frame update
    void Start()
    {
        if (MenuManager.SceneNumber == 1)
        {
            RoadMoveSpeed = -100f;
        }
        if (MenuManager.SceneNumber == 2)
        {
            RoadMoveSpeed = -120f;
        }
        if (MenuManager.SceneNumber == 3)
        {
            RoadMoveSpeed = -140f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * RoadMoveSpeed * Time.deltaTime);
        if (transform.position.z <= -tileLength)
        {
            transform.position = transform.position + Vector3.forward * 2 * tileLength;
        }
    }
}
