using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Speed is in degrees per second, turning about the negative Z axis.
/// </summary>
public class LoadingBar : MonoBehaviour
{

    //Speed of Rotation
    public float speed;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //Rotation Of Loader
        transform.Rotate(Vector3.back * speed * Time.deltaTime);



    }
}
