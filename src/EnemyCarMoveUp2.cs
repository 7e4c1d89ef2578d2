/*
 * Flings a car hit by dynamite after EnemyCarMove enables it. Start records the hit x. Each frame
 * the car moves 6% of the way to a point 100 to the side and 40 above its current position, with
 * no forward change, and the side is chosen from that x as in EnemyCarMoveUp.
 */
using UnityEngine;

public class EnemyCarMoveUp2 : MonoBehaviour
{
    /// <summary>
    /// Divided by 500 this gives a lerp fraction of 0.06, twice EnemyCarMoveUp's, so the car covers
    /// twice the ground per frame along the same sideways-to-up slope.
    /// </summary>
    public static float CarMoveSpeed = 30f;
    private float startX;
    // Start is called before the first frame update
    void Start()
    {
        CarMoveSpeed = 30f;
        startX = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        
        // As in EnemyCarMoveUp, only cars hit at an exact lane x are thrown sideways; any other car
        // goes straight up.
        if(startX ==0)
        {
            Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x +100, gameObject.transform.position.y + 40, gameObject.transform.position.z  );
            // Each frame adds a constant 6 in x and 2.4 in y; after 10 frames the car has moved 60
            // sideways and 24 up, whatever the frame time.
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/500 );

            
        }
        else if(startX ==3)
        {
            Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x +100, gameObject.transform.position.y + 40, gameObject.transform.position.z  );
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/500 );
            
        }
        else if(startX ==5.5)
        {
           Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x +100, gameObject.transform.position.y + 40, gameObject.transform.position.z  );
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/500 );

        }
        else if(startX ==-5.5)
        {
            Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x -100, gameObject.transform.position.y + 40, gameObject.transform.position.z  );
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/500 );

        }
        else if(startX ==-3)
        {
            Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x -100, gameObject.transform.position.y + 40, gameObject.transform.position.z  );
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/500 );

        }
        else
        {
             Vector3 EndPointtarget = new Vector3(gameObject.transform.position.x , gameObject.transform.position.y + 40, gameObject.transform.position.z );
            // No height check follows, so nothing in this script destroys the car; it keeps
            // climbing while the component stays enabled.
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, EndPointtarget, CarMoveSpeed/500 );

        }

    }
}
