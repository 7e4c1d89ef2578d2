using UnityEngine;

/// <summary>
/// Spawns its pickup (nitro, or dynamite on the DinamiteGenrator object) every delayTimer seconds in
/// one of five lanes set 3 apart around the spawner. The GameManagerScene scripts disable it during
/// a boost.
/// </summary>
public class NosGenrator : MonoBehaviour
{
    public GameObject Nos;
    public float delayTimer;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        timer = delayTimer;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            // The int Random.Range excludes the top value, so the lane offset is -6, -3, 0, 3 or 6.
            Vector3 nosPos = new Vector3(transform.position.x + 3 * Random.Range(-2, 3), transform.position.y, transform.position.z);
            Instantiate(Nos, nosPos, transform.rotation);
            timer = delayTimer;
        }
    }
}
