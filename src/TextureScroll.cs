/*
 * Each frame adds deltaTime times scrollSpeed to offset and applies it to the main texture, only
 * along x when whichOne is true and along both axes otherwise; at the default 0.5 the offset grows
 * by 0.5 per second.
 */
using UnityEngine;

public class TextureScroll : MonoBehaviour
{
    public float scrollSpeed = 0.5f;
    public Renderer rend;
    public float offset;
    public bool whichOne;

    // Use this for initialization
    void Start ()
    {
        rend = GetComponent<Renderer>();
    }
    void Update()
    {
        if (whichOne)
        {
            offset += (Time.deltaTime * scrollSpeed);
            // Reading rend.material gives this renderer its own material instance, so objects
            // sharing the original material are not scrolled.
            rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
        }
        else
        {
            offset += (Time.deltaTime * scrollSpeed);
            rend.material.SetTextureOffset("_MainTex", new Vector2(offset, offset));
        }
    }
}
