/*
 * Removes its game object at start when "SpecialShare" is 0 or missing. Any of its four screenshot
 * methods also removes it when called.
 */
using UnityEngine;

public class SpecialShare : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("SpecialShare") == 0)
            Destroy(gameObject);
    }
    void PostScreenshot()
    {
        Destroy(gameObject);
    }
    void ShareScreenshot()
    {
        Destroy(gameObject);
    }
    void PostScreenshot2()
    {
        Destroy(gameObject);
    }
    void ShareScreenshot2()
    {
        Destroy(gameObject);
    }
}
