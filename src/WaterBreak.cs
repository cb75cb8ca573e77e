/*
 * Runs a water or lava block through its life, acting mostly on parentTransform rather than on
 * this object. A "Pipe" collider, or for lava a "Water" collider, swaps the block for a copy of
 * Cloner.regularCuber under the same parent and deactivates it. Lava touching "Chara" sets
 * MainScript.dead and plays a burn effect, unless WaterPhysics.waterCount is above zero after 0.15
 * s. On trigger exit, a lava block breaks once and is destroyed, while a water block breaks once,
 * counts into MainScript.waterKilled and is deactivated; OnEnable re-arms it when reused.
 */
using UnityEngine;
using System.Collections;

public class WaterBreak : MonoBehaviour {

	public Transform waterBreak;
	public GameObject myGuy;
	public Transform parentTransform;
	public GameObject regularCube;
	public GameObject arcticCube;
	public bool isLava;
	public bool topOne;
	/// <summary>
	/// Effect object moved onto the character and parented to it on a lava death, then destroyed.
	/// </summary>
	public Transform burning;
	public bool bottomOne;
	public AudioClip splash1;
	public AudioClip splash2;
	public AudioClip splash3;
	public AudioClip splash4;
	public AudioClip splash5;
	public AudioClip splash6;
	public AudioSource audioThing;
	public int audioer;
	public AudioClip burnSound;
	public GameObject dummy;
	public GameObject newIns2;
	public GameObject originalDaddy;
	/// <summary>
	/// parentTransform's local position as recorded in Start.
	/// </summary>
	public Vector3 originalPosition;
	/// <summary>
	/// Marks that OnEnable has already run once.
	/// </summary>
	public bool firstTime;
	
	void Start() {
		
		originalPosition = parentTransform.localPosition;
	}
	
	void OnEnable() {
		
		// OnEnable runs before Start on first activation, so the restore is skipped then, when
		// originalPosition is not yet recorded; later re-enables put the block back.
		if (firstTime == true)
			parentTransform.localPosition = originalPosition;
		
		else
			firstTime = true;
			
		
		
		// Water blocks are re-armed here: layer 16, tag "Water" (which clears the "allDone2"
		// guard), break effect hidden and z back to 0.
		if (isLava == false) {
			
			parentTransform.gameObject.layer = 16;
			parentTransform.gameObject.tag = "Water";
			waterBreak.gameObject.SetActive (false);
			parentTransform.position = new Vector3 (parentTransform.position.x, parentTransform.position.y, 0);
			
			
		}
		

		
	}
	
	IEnumerator OnTriggerEnter(Collider collision) {
		
		myGuy = collision.gameObject;
		
		if (collision.gameObject.tag == "Pipe") {
			
	
			
			// The replacement is placed at the block's world position under the block's parent,
			// and then the block is deactivated.
			GameObject saverCube = (GameObject)Instantiate (Cloner.regularCuber, parentTransform.position, Quaternion.identity);
			saverCube.transform.parent = parentTransform.parent.transform;
			parentTransform.gameObject.SetActive(false);
			
			
		}
		
		
		if (isLava == true) {
			
			if (collision.gameObject.tag == "Water") {
			
			
			
				GameObject saverCube = (GameObject)Instantiate (Cloner.regularCuber, parentTransform.position, Quaternion.identity);
				saverCube.transform.parent = parentTransform.parent.transform;
				parentTransform.gameObject.SetActive(false);
			
			
			}
			
			// MainScript.dead is set at once and checked again after 0.15 s; if waterCount is
			// above zero by then, dead is cleared and nothing else happens.
			if (collision.gameObject.tag == "Chara" && topOne == false) {
				
				Transform theirTrans2 = MainScript.charaTransform;
				
				MainScript.dead = true;
				
				yield return new WaitForSeconds(0.15f);
				
				if (WaterPhysics.waterCount <= 0) {
				MainScript.cam.SendMessage("flopDead");
				
				
				audioThing.PlayOneShot(burnSound);
				
				// GetInt returns 0 for a missing key, so the first lava death stores 1.
				PlayerPrefs.SetInt ("lavaDeath", PlayerPrefs.GetInt ("lavaDeath") + 1);
				
				yield return new WaitForSeconds(0.2f);
				
				MainScript.shakeAmount4 = 0.05f;
				
				// lavaIns is the same Transform as burning. It follows the character until it is
				// moved to x 30 after 0.55 s and is destroyed 4 s later; the shake is 0.05 only in
				// between.
				Transform lavaIns = burning;
				burning.position = new Vector3(theirTrans2.position.x, theirTrans2.position.y, theirTrans2.position.z);
				burning.gameObject.SetActive(true);
				
				lavaIns.transform.parent = MainScript.charaTransform;
				
				
				yield return new WaitForSeconds(0.55f);
				
				lavaIns.transform.position = new Vector3(30, lavaIns.transform.position.y, lavaIns.transform.position.z);
				
				MainScript.shakeAmount4 = 0;
				
				yield return new WaitForSeconds(4.0f);
				
				Destroy (lavaIns.gameObject);
				

			} else
					MainScript.dead = false;

			}	
		}

	}
	
	/// <summary>
	/// Acts only while MainScript.noMoreMovement is false; top lava blocks do nothing on exit.
	/// </summary>
	IEnumerator OnTriggerExit(Collider collision) {
		
		if (MainScript.noMoreMovement == false) {
		
			if (isLava == true) {
				
					if (topOne == true) {
						
					}
						
					else {
			
						// The "allDone" tag makes the break run once. It sets layer 11 and
						// detaches this object and waterBreak, so destroying the parent after 5.5
						// s leaves them out of it; this object is destroyed after 2 s.
						if (parentTransform.gameObject.tag != "allDone") {
							
							parentTransform.gameObject.tag = "allDone";
							parentTransform.gameObject.layer = 11;
							gameObject.transform.parent = null;
				
							waterBreak.parent = null;
				
							waterBreak.gameObject.SetActive (true);
				
							// Random.Range with ints excludes the upper bound, so audioer is 1 or
							// 2 and only splash1 or splash2 plays.
							audioer = Random.Range(1, 3);
				
							if (audioer == 1)
								audioThing.PlayOneShot(splash1);
							else if (audioer == 2)
								audioThing.PlayOneShot(splash2);
							parentTransform.position = new Vector3 (parentTransform.position.x, parentTransform.position.y, 10);
					
							Destroy (parentTransform.gameObject, 5.5f);
							Destroy (gameObject, 2.0f);
						}
					}
			
			}
		
			else {
			
			// Water breaks when waterCount is 0 or when the leaving collider is not "Chara". This
			// branch waits 1.5 s, after which the tag is "allDone2" and the second branch is
			// skipped, so one exit adds at most once to waterKilled.
			if (parentTransform.gameObject.tag != "allDone2" && WaterPhysics.waterCount == 0) {
				
				parentTransform.gameObject.tag = "allDone2";
				parentTransform.gameObject.layer = 11;
				Instantiate (dummy, parentTransform.position, Quaternion.identity);
				
				audioer = Random.Range(1, 3);
				
				if (audioer == 1)
					audioThing.PlayOneShot(splash1);
				else if (audioer == 2)
					audioThing.PlayOneShot(splash2);
				
				
				parentTransform.position = new Vector3 (parentTransform.position.x, parentTransform.position.y, 10);
				
				waterBreak.gameObject.SetActive (true);
				
				MainScript.waterKilled ++;
				
				yield return new WaitForSeconds(1.5f);
				
				// After 1.5 s the block is deactivated and set back to z 0; OnEnable re-arms it
				// when it is reactivated.
				waterBreak.gameObject.SetActive (false);
				parentTransform.gameObject.SetActive (false);
				
				parentTransform.position = new Vector3 (parentTransform.position.x, parentTransform.position.y, 0);
				
			}
			
			if (parentTransform.gameObject.tag != "allDone2" && collision.gameObject.tag != "Chara") {
				
					
				parentTransform.gameObject.tag = "allDone2";
				parentTransform.gameObject.layer = 11;	
				Instantiate (dummy, parentTransform.position, Quaternion.identity);
				
				
				
				audioer = Random.Range(1, 3);
				
				if (audioer == 1)
					audioThing.PlayOneShot(splash1);
				else if (audioer == 2)
					audioThing.PlayOneShot(splash2);
			
				
				
				MainScript.waterKilled ++;
				 
				parentTransform.position = new Vector3 (parentTransform.position.x, parentTransform.position.y, 10);
				
				waterBreak.gameObject.SetActive (true);
				
				yield return new WaitForSeconds(1.5f);
				
				waterBreak.gameObject.SetActive (false);
				parentTransform.gameObject.SetActive (false);
				
				parentTransform.position = new Vector3 (parentTransform.position.x, parentTransform.position.y, 0);

				
			}
			}
		}
			
	}
	
	/// <summary>
	/// Only top and bottom blocks are swapped for a regular cube here, the same way as on a "Pipe"
	/// hit.
	/// </summary>
	void goAway() {
		
		if (topOne == true || bottomOne == true) {
		
		GameObject saverCube = (GameObject)Instantiate (Cloner.regularCuber, parentTransform.position, Quaternion.identity);
		saverCube.transform.parent = parentTransform.parent.transform;
		parentTransform.gameObject.SetActive(false);
		}
		
	}
}
