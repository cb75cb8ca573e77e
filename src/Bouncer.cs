/*
 * Pulses the object's scale for as long as it is enabled: each enable resets the scale to 0.5,
 * bounce1 grows it to 0.75 in 0.5 seconds, and bounce3 shrinks it back in 1 second, with the two
 * restarting each other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Bouncer : MonoBehaviour
{
	public virtual void OnEnable()
	{
		gameObject.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		StartCoroutine(bounce1());
	}

	public virtual System.Collections.IEnumerator bounce1()
	{
		LeanTween.scale(gameObject, new Vector3(0.75f,0.75f,0.75f), 0.5f).setEase(LeanTweenType.easeOutBounce);
		yield return new WaitForSeconds(0.5f);
		bounce2();
	}

	public virtual void bounce2()
	{
		StartCoroutine(bounce3());
	}

	public virtual System.Collections.IEnumerator bounce3()
	{
		LeanTween.scale(gameObject, new Vector3(0.5f,0.5f,0.5f), 1).setEase(LeanTweenType.easeInOutQuad);
		yield return new WaitForSeconds(1);
		StartCoroutine(bounce1());
	}

	/// <summary>
	/// Destroying the component also stops its running coroutines, which ends the loop.
	/// </summary>
	public virtual void stoppit()
	{
		LeanTween.cancel(gameObject);
		Destroy(this);
	}
}
