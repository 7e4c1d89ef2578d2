using UnityEngine;

/// <summary>
/// Moves roadside objects, such as the billboards BillBoardGenrater spawns, toward the player along
/// z and removes them once they are behind.
/// </summary>
public class TrackMovement : MonoBehaviour
{
    public static float trackMoveSpeed = -80f;

    // Start is called before the first frame update
    void Start()
    {
        if (MenuManager.SceneNumber == 1)
        {
            trackMoveSpeed = -80f;
        }
        if (MenuManager.SceneNumber == 2)
        {
            trackMoveSpeed = -100f;
        }
        if (MenuManager.SceneNumber == 3)
        {
            trackMoveSpeed = -120f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * trackMoveSpeed * Time.deltaTime);
        if (transform.position.z < -10)
        {
            Destroy(gameObject);
        }
    }
}
