/*
 * Spawns enemy traffic from a random prefab at one of five lane positions around the spawner.
 * Start places one car at once and primes the countdown. Update subtracts frame time and, when the
 * timer drops below zero, spawns another car and resets to delayTimer, so at most one car appears
 * per frame.
 */
using UnityEngine;

public class EnemyCarGenrator : MonoBehaviour
{
    public static float delayTimer =1f;
    public GameObject[] EnemyCar;
    private float timer;
    private int i;
    private int j;

    /// <summary>
    /// Offsets of 0, +3, +6, -3 and -6 in x from the spawner, captured once in Start, so moving the
    /// spawner later does not move them.
    /// </summary>
    private Vector3 carPos1, carPos2, carPos3, carPos4, carPos5;
    void Start()
    {
		delayTimer = 1f;
        carPos1 = new Vector3(transform.position.x, transform.position.y,transform.position.z);
        carPos2 = new Vector3(transform.position.x+3, transform.position.y,transform.position.z);
        carPos3 = new Vector3(transform.position.x+6, transform.position.y,transform.position.z);
        carPos4 = new Vector3(transform.position.x-3, transform.position.y,transform.position.z);
        carPos5 = new Vector3(transform.position.x-6, transform.position.y,transform.position.z);
        

        timer = delayTimer;
        // Random.Range with ints excludes the upper bound: i is 0 to 22, so EnemyCar must hold at
        // least 23 prefabs, and j is 1 to 5, which always matches one case.
        i= Random.Range(0,23);
        j = Random.Range(1,6);
        switch(j)
        {
            case 1:
            Instantiate(EnemyCar[i],carPos1 ,transform.rotation);
            timer = delayTimer;
            break;

            case 2:
            Instantiate(EnemyCar[i],carPos2 ,transform.rotation);
            timer = delayTimer;
            break;

            case 3:
            Instantiate(EnemyCar[i],carPos3 ,transform.rotation);
            timer = delayTimer;
            break;

            case 4:
            Instantiate(EnemyCar[i],carPos4 ,transform.rotation);
            timer = delayTimer;
            break;

            case 5:
            Instantiate(EnemyCar[i],carPos5 ,transform.rotation);
            timer = delayTimer;
            break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        timer -=Time.deltaTime;
         // Both rolls happen every frame, but only the values from the frame the timer expires are
         // used.
         i= Random.Range(0,23);
        j = Random.Range(1,6);
        if(timer<0)
        {
            switch(j)
            {
                case 1:
                Instantiate(EnemyCar[i],carPos1 ,transform.rotation);
                // Resetting to delayTimer rather than adding it drops any overshoot, so gaps come
                // in whole frames; with delayTimer 1 at a steady 30 fps that is about 31 frames,
                // near 1.03 s.
                timer = delayTimer;
                break;

                case 2:
                Instantiate(EnemyCar[i],carPos2 ,transform.rotation);
                timer = delayTimer;
                break;

                case 3:
                Instantiate(EnemyCar[i],carPos3 ,transform.rotation);
                timer = delayTimer;
                break;

                case 4:
                Instantiate(EnemyCar[i],carPos4 ,transform.rotation);
                timer = delayTimer;
                break;

                case 5:
                Instantiate(EnemyCar[i],carPos5 ,transform.rotation);
                timer = delayTimer;
                break;
            }
        }
    }

	void OnCollisionEnter(Collision coll)
	{

	}
}
