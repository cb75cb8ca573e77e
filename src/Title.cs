/*
 * Sways the object sideways with one-second eased LeanTween moves of 0.25 units, restarting each
 * time it is enabled. The loop runs first, then one and two in turn, with three returning to one.
 * stoppit cancels the tweens and removes the script.
 */
using UnityEngine;
using System.Collections;

public class Title : MonoBehaviour
{
    public Transform myTransform;
    // Use this for initialization
    void OnEnable ()
    {
        StartCoroutine(first());
    }
    public IEnumerator first()
    {
        // Targets come from the current position, and each wait equals the tween time, so the
        // object swings between its start and 0.25 to the left.
        LeanTween.moveLocal(gameObject, new Vector3(myTransform.localPosition.x - 0.25f, myTransform.localPosition.y, myTransform.localPosition.z), 1).setEase(LeanTweenType.easeInOutQuad);
        yield return new WaitForSeconds(1);
        StartCoroutine(one());
    }
    public IEnumerator one()
    {
        LeanTween.moveLocal(gameObject, new Vector3(myTransform.localPosition.x + 0.25f, myTransform.localPosition.y, myTransform.localPosition.z), 1).setEase(LeanTweenType.easeInOutQuad);
        yield return new WaitForSeconds(1);
        StartCoroutine(two());
    }
    public IEnumerator two()
    {
        LeanTween.moveLocal(gameObject, new Vector3(myTransform.localPosition.x - 0.25f, myTransform.localPosition.y, myTransform.localPosition.z), 1).setEase(LeanTweenType.easeInOutQuad);
        yield return new WaitForSeconds(1);
        three();
    }
    public void three()
    {
        StartCoroutine(one());
    }
    public void stoppit()
    {
        LeanTween.cancel(gameObject);
        // Destroying this component also stops its running coroutines, which ends the sway loop.
        Destroy(this);
    }
}
