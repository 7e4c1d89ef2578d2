using UnityEngine;

/// <summary>
/// Scrolls the renderer's texture along the road at scrollSpeed; the time-out in the
/// GameManagerScene scripts sets it to 0.
/// </summary>
public class MoveTexture : MonoBehaviour
{
    public static float scrollSpeed = 0.5f;
    private Renderer rend;
    private float offset;

    // Start is called before the first frame update
    void Start()
    {
        scrollSpeed = 0.5f;
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        offset += scrollSpeed * Time.deltaTime;
        rend.material.mainTextureOffset = new Vector2(0, offset);
    }
}
