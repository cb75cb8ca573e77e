/*
 * When a "Chara"-tagged collider enters this child's trigger while MainScript.dead is false, the
 * cake breaks: littleCubes spawn at the parent's position and the parent is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class CakeBreak : MonoBehaviour
{
	public Transform myTransform;
	public GameObject myParent;
	public GameObject littleCubes;

	public virtual void Start()
	{
		myParent = gameObject.transform.parent.gameObject;
		myTransform = myParent.transform;
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag == "Chara" && !MainScript.dead)
		{
			myParent.layer = 11;
			Instantiate(littleCubes, myTransform.position, Quaternion.identity);
			Destroy(myParent);
		}
	}
}
