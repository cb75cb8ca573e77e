/*
 * Keeps its object only when the saved "PlayStyle" matches: whichOne 0 needs 1 and whichOne 1
 * needs 2, while other whichOne values are never destroyed.
 */
using UnityEngine;

public class TapToMove : MonoBehaviour
{
    public int whichOne;
    // Use this for initialization
    void Start ()
    {
        if (whichOne == 0 && PlayerPrefs.GetInt("PlayStyle") != 1)
        {
            Destroy(gameObject);
        }
        if (whichOne == 1 && PlayerPrefs.GetInt("PlayStyle") != 2)
        {
            Destroy(gameObject);
        }
    }
}
