/*
 * Throws a struck enemy car off the road once EnemyCarMove hands control to it. Start records the
 * x where the car was hit. Every frame Update moves the car a fixed fraction of the way toward a
 * point 100 to the side, 40 up and 70 ahead of its current position, with the side chosen from
 * that x, and destroys it once it is above y = 20.
 */
using UnityEngine;

public class EnemyCarMoveUp : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and reset to 30 whenever one starts; divided by 1000 it gives a
    /// lerp fraction of 0.03.
    /// </summary>
    public static float CarMoveSpeed = 30f;
    private float startX;
    // Start is called before the first frame update
    void Start()
    {
        CarMoveSpeed = 30f;
        // Start runs when the script is first enabled, so this is the x at the moment of the hit,
        // not at spawn.
        startX = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        
        // The side comes from the x the car was hit at, exactly one of these values; any other car
        // takes the else branch and rises straight up.
        if(startX ==0)
        {
            Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x +100, gameObject.transform.position.y + 40, gameObject.transform.position.z +70 );
            // The target moves with the car, so each frame adds a constant 3 in x, 1.2 in y and
            // 2.1 in z. Rising from y = 1 past 20 takes 16 frames, so the flight's duration
            // depends on frame rate.
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/1000 );

            
        }
        else if(startX ==3)
        {
            Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x +100, gameObject.transform.position.y + 40, gameObject.transform.position.z +70 );
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/1000 );
            
        }
        else if(startX ==5.5)
        {
           Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x +100, gameObject.transform.position.y + 40, gameObject.transform.position.z +70 );
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/1000 );

        }
        else if(startX ==-5.5)
        {
            Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x -100, gameObject.transform.position.y + 40, gameObject.transform.position.z +70 );
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/1000 );

        }
        else if(startX ==-3)
        {
            Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x -100, gameObject.transform.position.y + 40, gameObject.transform.position.z +70 );
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/1000 );

        }
        else
        {
             Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x , gameObject.transform.position.y + 40, gameObject.transform.position.z +70 );
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/1000 );

        }

        if(transform.position.y>20){
            Destroy(gameObject);
        }

    }
}
