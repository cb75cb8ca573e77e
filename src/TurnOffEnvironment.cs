/*
 * Deactivates this object once MainScript.charaTransform reaches y -10 or below, unless
 * MainScript.noMoreMovement is set.
 */
using UnityEngine;

public class TurnOffEnvironment : MonoBehaviour {


	void Update () {
		
		if (MainScript.charaTransform.position.y <= -10 && !MainScript.noMoreMovement)
			this.gameObject.SetActive(false);
		
		}
}
