/*
 * Animates a title object in an endless loop: after a random pause of 0.5 to 2 seconds, it bobs up
 * 0.25 units and back down. Each leg takes amount seconds, and then the object pauses again.
 * Unless doit is set, it also starts at a random quarter-turn tilt and swings 45 degrees per leg
 * in one random direction. The coroutine one starts two, and two calls three, which starts one
 * again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AnimalsTitle : MonoBehaviour
{
	public Transform myTransform;
	public float amount;
	public bool doit;

	public virtual void Start()
	{
		myTransform = gameObject.transform;
		StartCoroutine(one());
		if(doit == false)
		{
			// Integer Range excludes its upper bound, so this picks 0, 1 or 2, which gives a z
			// rotation of 90, 180 or 270.
			var whichOne = UnityEngine.Random.Range(0,3);
			if(whichOne == 0)
			{
				myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, 90);
			}
			else if(whichOne == 1)
			{
				myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, 180);
			}
			else if(whichOne == 2)
			{
				myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, 270);
			}
		}
	}

	public virtual System.Collections.IEnumerator one()
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f,2f));
		StartCoroutine(two());
	}

	public virtual System.Collections.IEnumerator two()
	{
		int whichOne = UnityEngine.Random.Range(0,2);
		LeanTween.moveLocal(gameObject, new Vector3(myTransform.position.x, myTransform.position.y + 0.25f, myTransform.position.z), amount).setEase(LeanTweenType.easeOutQuad);
		// The else binds to the inner if, so both rotations are skipped when doit is true.
		if(!doit)
		if(whichOne == 0)	LeanTween.rotate(gameObject, new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, myTransform.eulerAngles.z + 45), amount);
		else 				LeanTween.rotate(gameObject, new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, myTransform.eulerAngles.z - 45), amount);
		
		yield return new WaitForSeconds(amount);
		LeanTween.moveLocal(gameObject, new Vector3(myTransform.position.x, myTransform.position.y - 0.25f, myTransform.position.z), amount).setEase(LeanTweenType.easeOutQuad);
		// whichOne is unchanged, so the second swing turns the same way again, for 90 degrees in
		// all per cycle.
		if(!doit)
		if(whichOne == 0)	LeanTween.rotate(gameObject, new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, myTransform.eulerAngles.z + 45), amount);
		else 				LeanTween.rotate(gameObject, new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, myTransform.eulerAngles.z - 45), amount);
		yield return new WaitForSeconds(amount);
		three();
	}

	public virtual void three()
	{
		StartCoroutine(one());
	}
}
