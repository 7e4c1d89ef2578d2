using UnityEngine;

/// <summary>
/// Moves a pickup (nitro, dynamite, coin) toward the player along z and removes it once it is
/// behind.
/// </summary>
public class PowerMove : MonoBehaviour
{
    public static float PowerMoveSpeed = -60f;

    // Start is called before the first frame update
    void Start()
    {
        // Base speed per track, the values GameOverManager CONTINUETOPLAY restores.
        if (MenuManager.SceneNumber == 1)
        {
            PowerMoveSpeed = -60f;
        }
        if (MenuManager.SceneNumber == 2)
        {
            PowerMoveSpeed = -80f;
        }
        if (MenuManager.SceneNumber == 3)
        {
            PowerMoveSpeed = -100f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * PowerMoveSpeed * Time.deltaTime);
        // Removed behind the player, as EnemyCarMove does.
        if (transform.position.z < -10)
        {
            Destroy(gameObject);
        }
    }
}
