/*
 * Spawns one coin prefab ahead of the player at z = 375 when the scene starts, then again each
 * time delayTimer seconds run out. Each spawn rolls one of eleven equally likely cases. Each case
 * pairs a prefab from coin with a lane at x = -6, -3, 0, 3 or 6, the same lanes the player car
 * stops on.
 */
using UnityEngine;

public class CoinGenrator : MonoBehaviour
{
    /// <summary>
    /// Must hold at least three prefabs, because cases 6 to 11 index coin[1] and coin[2].
    /// </summary>
    public GameObject[] coin;
    public float delayTimer;
    private float timer;
    /// <summary>
    /// Fixed spawn points: only x differs, with y at 0 and z at 375.
    /// </summary>
    private Vector3 coinPos1, coinPos2, coinPos3, coinPos4, coinPos5;
    // Use this for initialization
    void Start()
    {
        timer = delayTimer;
        coinPos1 = new Vector3(0f, 0, 375);
        coinPos2 = new Vector3(3f, 0, 375);
        coinPos3 = new Vector3(6f, 0, 375);
        coinPos4 = new Vector3(-3f, 0, 375);
        coinPos5 = new Vector3(-6f, 0, 375);

        // Random.Range with ints excludes the upper bound, so spawn runs from 1 to 11 and every
        // roll hits a case. Odds: coin[0] in any of five lanes 5/11, coin[1] at x 0, 3 or 6 3/11,
        // and coin[2] at x 0, -3 or -6 3/11.
        int spawn = Random.Range(1, 12);
        switch (spawn)
        {
            case 1:
                Instantiate(coin[0], coinPos1, Quaternion.identity);
                timer = delayTimer;
                break;
            case 2:
                Instantiate(coin[0], coinPos2, Quaternion.identity);
                timer = delayTimer;
                break;
            case 3:
                Instantiate(coin[0], coinPos3, Quaternion.identity);
                timer = delayTimer;
                break;
            case 4:
                Instantiate(coin[0], coinPos4, Quaternion.identity);
                timer = delayTimer;
                break;
            case 5:
                Instantiate(coin[0], coinPos5, Quaternion.identity);
                timer = delayTimer;
                break;
            case 6:
                Instantiate(coin[1], coinPos1, Quaternion.identity);
                timer = delayTimer;
                break;
            case 7:
                Instantiate(coin[1], coinPos2, Quaternion.identity);
                timer = delayTimer;
                break;
            case 8:
                Instantiate(coin[1], coinPos3, Quaternion.identity);
                timer = delayTimer;
                break;
            case 9:
                Instantiate(coin[2], coinPos1, Quaternion.identity);
                timer = delayTimer;
                break;
            case 10:
                Instantiate(coin[2], coinPos4, Quaternion.identity);
                timer = delayTimer;
                break;
            case 11:
                Instantiate(coin[2], coinPos5, Quaternion.identity);
                timer = delayTimer;
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The reset sets the timer to delayTimer instead of adding to it, so time past zero is
        // dropped; with delayTimer 1, spawns land about 1 s plus up to one frame apart.
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            // Same table as in Start; each case resets the timer, so every expiry gives exactly
            // one spawn.
            int spawn = Random.Range(1, 12);
            switch (spawn)
            {
                case 1:
                    Instantiate(coin[0], coinPos1, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 2:
                    Instantiate(coin[0], coinPos2, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 3:
                    Instantiate(coin[0], coinPos3, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 4:
                    Instantiate(coin[0], coinPos4, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 5:
                    Instantiate(coin[0], coinPos5, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 6:
                    Instantiate(coin[1], coinPos1, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 7:
                    Instantiate(coin[1], coinPos2, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 8:
                    Instantiate(coin[1], coinPos3, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 9:
                    Instantiate(coin[2], coinPos1, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 10:
                    Instantiate(coin[2], coinPos4, Quaternion.identity);
                    timer = delayTimer;
                    break;
                case 11:
                    Instantiate(coin[2], coinPos5, Quaternion.identity);
                    timer = delayTimer;
                    break;
            }
        }
    }

}
