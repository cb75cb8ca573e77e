/*
 * Each frame, copies one coordinate of follower onto myTransform, keeping its other axes; whichOne
 * picks which.
 */
using System;

[Serializable]
public class FollowAxis : UnityEngine.MonoBehaviour
{
	public int whichOne;

	public UnityEngine.Transform follower;

	public UnityEngine.Transform myTransform;

	public virtual void Start() {
	}

	public virtual void Update() {
		// Following pauses while Options.sliding is true.
		if (!Options.sliding) {
			// 0 copies x, 1 copies z; other values do nothing.
			if (whichOne == 0) {
				UnityEngine.Vector3 myPositionX = myTransform.position;
				myPositionX.x = follower.position.x;
				myTransform.position = myPositionX;
			}
			if (whichOne == 1) {
				UnityEngine.Vector3 myPositionZ = myTransform.position;
				myPositionZ.z = follower.position.z;
				myTransform.position = myPositionZ;
			}
		}
	}
}
