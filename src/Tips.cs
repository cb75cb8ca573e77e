/*
 * Activates one of nine tip objects, picked at random, when the object starts. It also sets the
 * shared static readyAgain to true every time, whichever tip is shown.
 */
using UnityEngine;

public class Tips : MonoBehaviour {
    public GameObject tip1;
    public GameObject tip2;
    public GameObject tip3;
    public GameObject tip4;
    public GameObject tip5;
    public GameObject tip6;
    public GameObject tip7;
    public GameObject tip8;
    public GameObject tip9;
    [System.NonSerialized]
    public static bool readyAgain;


    // Use this for initialization
    void Start ()
    {
        readyAgain = true;
        // Integer Random.Range excludes 10, so each of tips 1 to 9 has a one-in-nine chance.
        int RandomNumber = Random.Range(1, 10);
        if (RandomNumber == 1)
            tip1.SetActive(true);
        if (RandomNumber == 2)
            tip2.SetActive(true);
        if (RandomNumber == 3)
            tip3.SetActive(true);
        if (RandomNumber == 4)
            tip4.SetActive(true);
        if (RandomNumber == 5)
            tip5.SetActive(true);
        if (RandomNumber == 6)
            tip6.SetActive(true);
        if (RandomNumber == 7)
            tip7.SetActive(true);
        if (RandomNumber == 8)
            tip8.SetActive(true);
        if (RandomNumber == 9)
            tip9.SetActive(true);
    }
}
