/*
 * Moves a marker to one edge of the UI camera's view and stores that edge in a static field shared
 * by every instance, so other code can read the screen bounds. whichOne picks the edge: 1 is left,
 * 2 is right, 3 is top and 4 is bottom. Any other value does nothing, and a bound that no instance
 * sets stays 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BoundsScript : MonoBehaviour
{
	public float whichOne;

	[NonSerialized]
	public static float boundsLeft;

	[NonSerialized]
	public static float boundsRight;

	[NonSerialized]
	public static float boundsTop;

	[NonSerialized]
	public static float boundsBottom;
	public Camera UICam;

	public virtual System.Collections.IEnumerator Start()
	{
		// Start is a coroutine so that it can wait this brief moment before reading the camera.
		yield return new WaitForSeconds(0.01f);
		if(whichOne == 1)
		{
			// ViewportToWorldPoint gives the camera's edges in the world, so the bounds are in world units.
			transform.position = new Vector3(UICam.ViewportToWorldPoint(new Vector3(0, 0, 0)).x, transform.position.y, transform.position.z);
			boundsLeft = transform.position.x;
		}
		if(whichOne == 2)
		{
			transform.position = new Vector3(UICam.ViewportToWorldPoint(new Vector3(1, 0, 0)).x, transform.position.y, transform.position.z);
			boundsRight = transform.position.x;
		}
		if(whichOne == 3)
		{
			transform.position = new Vector3(transform.position.x, UICam.ViewportToWorldPoint(new Vector3(0, 1, 0)).y, transform.position.z);
			boundsTop = transform.position.y;
		}
		if(whichOne == 4)
		{
			transform.position = new Vector3(transform.position.x, UICam.ViewportToWorldPoint(new Vector3(0, 0, 0)).y, transform.position.z);
			boundsBottom = transform.position.y;
		}
	}
}
