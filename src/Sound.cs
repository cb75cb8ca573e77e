/*
 * Plays a random clip out of five, then repeats without end: one plays a clip and starts two, two
 * waits a random 0.1 to 1.25 seconds and calls three, and three calls one again.
 */
using UnityEngine;
using System.Collections;

public class Sound : MonoBehaviour {

    public AudioSource myAudio;
    public AudioClip sound1;
    public AudioClip sound2;
    public AudioClip sound3;
    public AudioClip sound4;
    public AudioClip sound5;
    // Use this for initialization
    void Start ()
    {
        one();
    }
    public void one()
    {
        // Integer Random.Range excludes its upper bound, so this picks 1 to 5.
        int whichOne = Random.Range(1, 6);
        if(whichOne == 1)
        {
            myAudio.PlayOneShot(sound1);
        }
        if (whichOne == 2)
        {
            myAudio.PlayOneShot(sound2);
        }
        if (whichOne == 3)
        {
            myAudio.PlayOneShot(sound3);
        }
        if (whichOne == 4)
        {
            myAudio.PlayOneShot(sound4);
        }
        if (whichOne == 5)
        {
            myAudio.PlayOneShot(sound5);
        }
        StartCoroutine(two());
    }
    public IEnumerator two()
    {
        yield return new WaitForSeconds(Random.Range(0.1f, 1.25f));
        three();

    }
    public void three()
    {
        one();
    }
}
