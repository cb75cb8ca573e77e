/*
 * Stores whatever the claw's trigger touches in the shared Options.selectedBall.
 */
using System;

[Serializable]
public class Claw : UnityEngine.MonoBehaviour
{
	public virtual void Start() {
	}

	public virtual void OnTriggerStay(UnityEngine.Collider collision) {
		// The two glass boxes are never selected.
		if (Options.selectedBall != collision.gameObject && collision.gameObject.name != "Glass Box 10" && collision.gameObject.name != "Glass Box 9") {
			Options.selectedBall = collision.gameObject;
		}
	}
}
