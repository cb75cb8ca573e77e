/*
 * Sets the orthographic camera size linearly from height/width: a ratio of 0.5625 gives 3.4, and
 * each further 0.1875 adds 0.7, so 0.75 gives 4.1.
 */
using UnityEngine;

public class ScreenChange : MonoBehaviour
{
    public Camera cam;
    // Use this for initialization
    void Start ()
    {
        float height = Screen.height;
        float width = Screen.width;
        float ratio = height / width;

        ratio -= 0.5625f;
        ratio = ratio / (0.1875f);

        ratio = 3.4f + (0.7f * ratio);

        cam.orthographicSize = ratio;
    }
}
