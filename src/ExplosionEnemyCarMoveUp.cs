using UnityEngine;

/// <summary>
/// Lifts an effect at 5 units per second and removes it above y = 10.
/// </summary>
public class ExplosionEnemyCarMoveUp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    
        
        transform.Translate(Vector3.up*5*Time.deltaTime);

        if(transform.position.y>10){
            Destroy(gameObject);
        }

    }
}
