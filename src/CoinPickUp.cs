using UnityEngine;

public class CoinPickUp : MonoBehaviour
{
    private ScoreManager scoremanager;
    private int scoreToGive = 2;
    public AudioSource audioSource;
    public AudioClip audioClip;
    public GameObject playEffect1, playEffect2;
    private bool pickedUp;
    // Use this for initialization
    void Start()
    {
        scoremanager = FindObjectOfType<ScoreManager>();
    }

    /// <summary>
    /// Lower-case update is not a Unity message and is never called by the engine.
    /// </summary>
    void update()
    {
    }
    void OnTriggerEnter(Collider coll)
    {
        // Any of the five car collider tags scores, once: one coin may touch several colliders
        // before being destroyed.
        if (!pickedUp && (coll.gameObject.tag == "carFront" || coll.gameObject.tag == "carLeft" || coll.gameObject.tag == "carRight" || coll.gameObject.tag == "carLeftCorner" || coll.gameObject.tag == "carRightCorner"))
        {
            pickedUp = true;
            scoremanager.addScore(scoreToGive);
            Instantiate(playEffect1, transform.position, transform.rotation);
            Instantiate(playEffect2, transform.position, transform.rotation);
            audioSource.clip = audioClip;
            audioSource.Play();
            // The AudioSource must sit on another object, or the sound stops when this one is
            // destroyed.
            Destroy(gameObject);
        }
    }
}
