/*
 * Deactivates this object as soon as no camera renders it.
 */
using UnityEngine;

public class TurnOffIfDisappear : MonoBehaviour {

	void OnBecameInvisible () {
		
		this.gameObject.SetActive(false);
		
	}
	
}
