/*
 * Hides the title on the first key or tap: it stops the two swaying objects, slides them apart in
 * depth, fades three others, then destroys all five and sets titleHidden. The flag is static, so
 * it stays true when the scene loads again in the same session, and Start then removes the title
 * at once.
 */
using UnityEngine;
using System.Collections;

public class TitleHide : MonoBehaviour {
    [System.NonSerialized]
    public static bool titleHidden;
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;
    public GameObject object4;
    public GameObject object5;
    public GameObject title;
    public bool hiding;

	// Use this for initialization
	void Start ()
    {
        if(titleHidden)
            Destroy(title);
        else
            title.transform.localPosition = new Vector3 (0,0,0);
    }
    /// <summary>
    /// The first tap or key while the title shows starts hide, once.
    /// </summary>
    void Update ()
    {
        if (!titleHidden && !hiding && Input.anyKeyDown)
        {
            hiding = true;
            StartCoroutine(hide());
        }
    }
    public IEnumerator hide()
    {
        // SendMessage reaches any stoppit method on these objects; in Title it cancels the sway
        // tweens so they do not fight the slide below.
        object1.SendMessage("stoppit");
        object2.SendMessage("stoppit");

        yield return new WaitForSeconds(0.05f);

        // Over one second, object1 moves 5 units back in z and object2 moves 5 forward, and
        // easeInBack first pulls each slightly the other way.
        LeanTween.moveLocal(object1, new Vector3(object1.transform.localPosition.x, object1.transform.localPosition.y,object1.transform.localPosition.z - 5), 1).setEase(LeanTweenType.easeInBack);
        LeanTween.moveLocal(object2, new Vector3(object2.transform.localPosition.x, object2.transform.localPosition.y, object2.transform.localPosition.z + 5), 1).setEase(LeanTweenType.easeInBack);
        LeanTween.alpha(object3, 0, 1);
        LeanTween.alpha(object4, 0, 1);
        LeanTween.alpha(object5, 0, 1);

        // This wait matches the one-second tweens, so the objects are destroyed only when the
        // animations end; titleHidden is set last, while hiding has already blocked more input.
        yield return new WaitForSeconds(1);
        Destroy(object1);
        Destroy(object2);
        Destroy(object3);
        Destroy(object4);
        Destroy(object5);
        titleHidden = true;
    }

}
