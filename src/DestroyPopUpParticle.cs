using UnityEngine;

public class DestroyPopUpParticle : MonoBehaviour {

// Use this for initialization
void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The object is removed about 0.5 s after its first frame.
        Destroy(gameObject, 0.5f);
    }
}
