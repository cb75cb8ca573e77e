/*
 * Reactivates the first amount objects in objectsList whenever this component is enabled.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CheckerForOffObjects : UnityEngine.MonoBehaviour
{
	public int amount;

	public List<UnityEngine.GameObject> objectsList = new List<UnityEngine.GameObject>();

	public virtual void OnEnable() {
		// amount must not exceed objectsList.Count, or indexing throws.
		for (int index = 0; index < amount; index++) {
			if (!objectsList[index].activeSelf) objectsList[index].SetActive(true);
		}
	}
}
