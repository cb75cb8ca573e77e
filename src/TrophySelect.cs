/*
 * Drives a horizontally scrolling character picker. Dragging moves this object along x, and
 * releasing leaves it gliding at a decaying speed. When the glide settles, it snaps to
 * selectedOne, shows that object's upper-cased name on the TypogenicText and raises one of two
 * buttons. OnTriggerEnter sets the first selection from the name saved under "lastname", then
 * keeps selectedOne pointing at each collider this object passes, so the settle snap lands on
 * whatever was last crossed. Tapping a "Chara Picker" object selects it directly through tapMove,
 * and tapping the current selection hands off to optioner and removes this component.
 */
using UnityEngine;
using System.Collections;

public class TrophySelect : MonoBehaviour {

	public GameObject selectedOne;
	public Ray ray; 
	public RaycastHit hit;
	/// <summary>
	/// World x of the last pointer hit; each dragged frame moves by the difference from it and then
	/// replaces it.
	/// </summary>
	public float originalHit;
	public Transform myTransform;
	/// <summary>
	/// Per-frame x step applied while the pointer is up; it is clamped to ±0.75, brought toward
	/// zero by Time.deltaTime each frame, and zeroed by Escape or a press on "Back Button".
	/// </summary>
	public float glide;
	/// <summary>
	/// False from a press until the glide settles; the settle step sets it true so the snap to
	/// selectedOne runs once, and a tap sets it true so that snap is skipped.
	/// </summary>
	public bool closer;
	public TypogenicText component;
	public GameObject font;
	public Transform fontTransform;
	/// <summary>
	/// Set once the first selection in OnTriggerEnter is complete; the settle snap in Update waits
	/// for it, since component is fetched there.
	/// </summary>
	public bool setter;
	public string originalName;
	public GameObject charaHolder;
	/// <summary>
	/// True once the pointer has moved more than 0.2 in x since the press; from then on, the press
	/// counts as a drag, not a tap.
	/// </summary>
	public bool moverBool;
	public GameObject originalHitObject;
	/// <summary>
	/// The last five per-frame drag deltas, newest in lastPos1, used to pick the release speed.
	/// </summary>
	public float lastPos1;
	public float lastPos2;
	public float lastPos3;
	public float lastPos4;
	public float lastPos5;
	public AudioClip click;
	public AudioSource myAudio;
	/// <summary>
	/// Name of the object under the last press; it stays set after release and gates the held and
	/// release branches.
	/// </summary>
	public string hitObject;
	public bool firstTime;
	public GameObject optioner;
	public Camera cam;
	public GameObject button1;
	public GameObject button2;
	public GameObject button3;
	public GameObject bgmNew;
	
	// Use this for initialization
	void Start () {
		
		// Lowers the music on MainScript.bgm, if one is set, before bgmNew is activated.
		if (MainScript.bgm != null)
			MainScript.bgm.SendMessage("lower");
		
		bgmNew.SetActive(true);
		// In PC mode, button3 is used wherever button2 would be.
		if (ScreenCalibrate.PCMode == true)
			button2 = button3;
	}
	
	/// <summary>
	/// The first trigger places the picker on the saved character and sets up the display; later
	/// triggers only click and make the touched object selectedOne.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider collision) {
		
		if (firstTime == true) {
			
			myAudio.PlayOneShot(click);
			selectedOne = collision.gameObject;

		}
		
		if (firstTime == false) {
			
			// PlayerPrefs.GetString returns an empty string for a missing key, so an unsaved name
			// starts on "Mr Goat".
			if (PlayerPrefs.GetString ("lastname") == "" || PlayerPrefs.GetString ("lastname") == "Character Ball(Clone)") {
				selectedOne = GameObject.Find ("Mr Goat");
				
				myTransform.position = new Vector3 (selectedOne.transform.position.x - 6.5f, myTransform.position.y, myTransform.position.z);
				
				myAudio.PlayOneShot(click);
				
			}

			else {
				
				originalName = PlayerPrefs.GetString("lastname");
				selectedOne = GameObject.Find (originalName);
				
				yield return new WaitForSeconds (0.1f);
				
				myTransform.position = new Vector3 (selectedOne.transform.position.x - 6.5f, myTransform.position.y, myTransform.position.z);
				
				myAudio.PlayOneShot(click);
				
			}
			
		}
	
	
		// A "mover" collider only does the positioning above, and firstTime stays false, so the
		// next trigger repeats it.
		if (collision.name != "mover" && firstTime == false) {
			
			print (selectedOne.name);
			
			// A saved "?" selection falls back to "Mr Goat" before the display is set up.
			if (selectedOne.name == "?")
				selectedOne = GameObject.Find("Mr Goat");
			
			// The tween heads for selectedOne.x - 6.5 and the position is also set there at once,
			// so the picker sits 6.5 units left of the selection.
			LeanTween.move (this.gameObject, new Vector3 (selectedOne.transform.position.x - 6.5f, myTransform.position.y, myTransform.position.z), 0.5f).setEase (LeanTweenType.easeOutQuad);
		
		
			firstTime = true;
			
			myTransform.position = new Vector3 (selectedOne.transform.position.x - 6.5f, myTransform.position.y, myTransform.position.z);
			
			yield return new WaitForSeconds(0.1f);
			
			component = font.GetComponent<TypogenicText>();
			component.Text = selectedOne.name.ToUpper();
		
			LeanTween.moveLocal(font, new Vector3(4.88f, -1.08f, 19.26f), 0.5f).setEase(LeanTweenType.easeOutQuad);
			
			// Only one button rises to y 3.48: button2 when the selection is "?", button1
			// otherwise; both take button1's x and z.
			if (selectedOne.name == "?")
				LeanTween.moveLocal(button2, new Vector3(button1.transform.localPosition.x, 3.48f, button1.transform.localPosition.z), 0.25f).setEase(LeanTweenType.easeOutQuad);
			
			else 
				LeanTween.moveLocal(button1, new Vector3(button1.transform.localPosition.x, 3.48f, button1.transform.localPosition.z), 0.25f).setEase(LeanTweenType.easeOutQuad);
			
			
			// turnOn goes to selectedOne itself; setter then lets Update's settle step run.
			selectedOne.SendMessage("turnOn");
		
			setter = true;
		
		}
		
	
	}
	
	// Update is called once per frame
	void Update () {
		// Ray under the mouse from the main camera, reused by all three raycasts below.
		ray = Camera.main.ScreenPointToRay (Input.mousePosition); 
		
		
		// Escape, or a last press on "Back Button", stops any glide.
		if (Input.GetKeyDown(KeyCode.Escape))
			glide = 0;
		
		
		if (hitObject == "Back Button")
			glide = 0;
		
		
		
			
		// On a press that hits something other than the listed controls, record it as a tap
		// candidate and start drag tracking from its x. Then cancel this object's tweens and clear
		// closer so the next settle snaps again.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast (ray, out hit, 1000)) {
			
			hitObject = hit.transform.gameObject.name;
			
			if (hitObject != "Back Button" && hitObject != "Convert" && hitObject != "ConvertBacker" && hitObject != "Convert Go" && hitObject != "Blackout Convert" && hitObject != "Exit Conversion" && hitObject != "Convert Go 2" && hitObject != "Unlock Now" && hitObject != "Get Coins" && hitObject != "Buy Coins 1" && hitObject != "Buy Coins 2" && hitObject != "Buy Coins 3" && hitObject != "Exit IAP" && hitObject != "Share" && hitObject != "Collection" && hitObject != "FREE COINS" && hitObject != "Screen Change") {
			
				originalHitObject = hit.transform.gameObject;
				moverBool = false;
				originalHit = hit.point.x;
				LeanTween.cancel(this.gameObject);
				
				if (closer == true)
					closer = false;
			
			}
				
			}
			// On release, the font moves straight to a fixed local position. Releasing on the same
			// "Chara Picker" without dragging is then a tap; anything else is a drag release.
			if (Input.GetMouseButtonUp(0) && Physics.Raycast (ray, out hit, 1000) && hitObject != "Back Button" && hitObject != "Convert" && hitObject != "ConvertBacker" && hitObject != "Convert Go" && hitObject != "Blackout Convert" && hitObject != "Exit Conversion" && hitObject != "Convert Go 2" && hitObject != "Unlock Now" && hitObject != "Get Coins" && hitObject != "Buy Coins 1" && hitObject != "Buy Coins 2" && hitObject != "Buy Coins 3" && hitObject != "Exit IAP" && hitObject != "Share" && hitObject != "Collection" && hitObject != "FREE COINS" && hitObject != "Screen Change") {
				
				LeanTween.cancel(font);
				fontTransform.localPosition = new Vector3(16.68f, 0.27f,  23.71f);
			
				if (hit.transform.gameObject == originalHitObject && moverBool == false && originalHitObject.tag == "Chara Picker") {
					// Tapping the current selection, unless it is "?", sends the hit point to
					// optioner as "trophyBack" and removes this component.
					if (selectedOne.name == hit.transform.gameObject.name && selectedOne.name != "?") {
						
						optioner.SendMessage("trophyBack", hit.point);
						
						Destroy (this);
						
					}
					
					else {
						
						// Tapping another picker stops the glide, turns off every picker under
						// charaHolder, selects the tapped one and lets tapMove animate it; closer
						// is set so the settle step does not snap again.
						glide = 0;
						closer = true;
						charaHolder.BroadcastMessage ("turnOff");
						
						selectedOne = originalHitObject;
					
						StartCoroutine(tapMove());
					}
				}
				
				
				else {
					

					// The release speed is the largest delta among the last five in lastPos1's
					// direction. With lastPos1 at 0.3 and the others at 0.1, 0.5, 0.2 and 0.4,
					// glide becomes 0.5; if lastPos1 is 0 or less, the most negative delta is
					// taken.
					glide = lastPos1;
					if (glide > 0) {
						
						if (lastPos2 > glide)
							glide = lastPos2;
						if (lastPos3 > glide)
							glide = lastPos3;
						if (lastPos4 > glide)
							glide = lastPos4;
						if (lastPos5 > glide)
							glide = lastPos5;
					} else {
						
						if (lastPos2 < glide)
							glide = lastPos2;
						if (lastPos3 < glide)
							glide = lastPos3;
						if (lastPos4 < glide)
							glide = lastPos4;
						if (lastPos5 < glide)
							glide = lastPos5;
						
					}
					
				}
			}
			// While held, a drag starts only after the pointer's x moves more than 0.2 from the
			// press point; that start hides the name and both buttons once and turns all pickers
			// off.
			if (Input.GetMouseButton(0) && Physics.Raycast (ray, out hit, 1000) && hitObject != "Back Button" && hitObject != "Convert" && hitObject != "ConvertBacker" && hitObject != "Convert Go" && hitObject != "Blackout Convert" && hitObject != "Exit Conversion" && hitObject != "Convert Go 2" && hitObject != "Unlock Now" && hitObject != "Get Coins" && hitObject != "Buy Coins 1" && hitObject != "Buy Coins 2" && hitObject != "Buy Coins 3" && hitObject != "Exit IAP" && hitObject != "Share" && hitObject != "Collection" && hitObject != "FREE COINS" && hitObject != "Screen Change") {
				
				if (originalHit - hit.point.x < -0.2f || originalHit - hit.point.x > 0.2f) {
					if (moverBool == false) {
					
						moverBool = true;
				
						LeanTween.moveLocal(font, new Vector3(-7.42f, -2.38f, 3.52f), 0.25f).setEase(LeanTweenType.easeOutQuad);
						LeanTween.moveLocal(button2, new Vector3(button1.transform.localPosition.x, 5, button1.transform.localPosition.z), 0.25f).setEase (LeanTweenType.easeInQuad);
						LeanTween.moveLocal(button1, new Vector3(button1.transform.localPosition.x, 5, button1.transform.localPosition.z), 0.25f).setEase (LeanTweenType.easeInQuad);
						// Resetting originalHit here keeps the 0.2 threshold itself from being
						// applied as movement.
						originalHit = hit.point.x;
						charaHolder.BroadcastMessage("turnOff");
						
					}
				}
				if (moverBool == true) {
				
				// Each dragged frame moves this object by the change in hit x with the sign
				// reversed, then pushes that delta into the lastPos history.
				myTransform.position = new Vector3(myTransform.position.x + (originalHit - hit.point.x), myTransform.position.y, myTransform.position.z);
				
				
				
				lastPos5 = lastPos4;
				lastPos4 = lastPos3;
				lastPos3 = lastPos2;
				lastPos2 = lastPos1;
				
				lastPos1 = originalHit - hit.point.x;
				originalHit = hit.point.x;
				}
			}
			
			else {
				
				
				// When the button is not held, nothing is hit, or a listed control was pressed,
				// glide is clamped to ±0.75, applied each frame and shrunk by Time.deltaTime. At
				// 60 frames per second, a 0.75 glide stops after about 44 frames and about 17
				// units.
				if (glide > 0.75f)
					glide = 0.75f;
				if (glide < -0.75f)
					glide = -0.75f;
				
				if (glide > 0.02f) {
					myTransform.position = new Vector3 (myTransform.position.x + glide, myTransform.position.y, myTransform.position.z);
					glide -= Time.deltaTime;
				}

				else if (glide < -0.02f) {
					
					myTransform.position = new Vector3(myTransform.position.x + glide, myTransform.position.y, myTransform.position.z);
					glide += Time.deltaTime;
					
				}
				
				else {
					
					// Once glide is within ±0.02, snap once: after the first selection, save
					// selectedOne's name under "lastname", move 6.5 units left of it, bring the
					// font back, raise the matching button and send turnOn.
					if (closer == false) {
						
						closer = true;
						
						if (setter == true) {
						
							component.Text = selectedOne.name.ToUpper();
							
						
						PlayerPrefs.SetString("lastname", selectedOne.name);
							
						LeanTween.move (this.gameObject, new Vector3 (selectedOne.transform.position.x - 6.5f, myTransform.position.y, myTransform.position.z), 0.5f).setEase (LeanTweenType.easeOutQuad);
						
						LeanTween.moveLocal(font, new Vector3(4.88f, -1.08f, 19.26f), 0.25f).setEase(LeanTweenType.easeOutQuad);
					
			
			if (selectedOne.name == "?")
				LeanTween.moveLocal(button2, new Vector3(button1.transform.localPosition.x, 3.48f, button1.transform.localPosition.z), 0.25f).setEase(LeanTweenType.easeOutQuad);
			
			else 
				LeanTween.moveLocal(button1, new Vector3(button1.transform.localPosition.x, 3.48f, button1.transform.localPosition.z), 0.25f).setEase(LeanTweenType.easeOutQuad);
			
						selectedOne.SendMessage("turnOn");
					
						}
					}
				}
			}
		
	}
	
	/// <summary>
	/// Animates a tap selection. The name and picker move at once and both buttons drop to y 5;
	/// after 0.25 s, the length of that drop, the button matching the selection rises to 3.48.
	/// </summary>
	IEnumerator tapMove() {
		
		component.Text = selectedOne.name.ToUpper();
		LeanTween.move (this.gameObject, new Vector3 (selectedOne.transform.position.x - 6.5f, myTransform.position.y, myTransform.position.z), 0.5f).setEase (LeanTweenType.easeOutQuad);
		LeanTween.moveLocal(font, new Vector3(4.88f, -1.08f, 19.26f), 0.25f).setEase(LeanTweenType.easeOutQuad);
		
		selectedOne.SendMessage("turnOn");
		
		LeanTween.moveLocal(button1, new Vector3(button1.transform.localPosition.x, 5, button1.transform.localPosition.z), 0.25f).setEase (LeanTweenType.easeInQuad);
		LeanTween.moveLocal(button2, new Vector3(button1.transform.localPosition.x, 5, button1.transform.localPosition.z), 0.25f).setEase (LeanTweenType.easeInQuad);

		
			
					if (selectedOne.name == "?") {
				
						yield return new WaitForSeconds(0.25f);
					
						LeanTween.moveLocal(button2, new Vector3(button1.transform.localPosition.x, 3.48f, button1.transform.localPosition.z), 0.25f).setEase(LeanTweenType.easeOutQuad);
			
					}
					
					else {
						
						yield return new WaitForSeconds(0.25f);
						LeanTween.moveLocal(button1, new Vector3(button1.transform.localPosition.x, 3.48f, button1.transform.localPosition.z), 0.25f).setEase(LeanTweenType.easeOutQuad);
					}
	}
	
	
	/// <summary>
	/// Relays to selectedOne and its children as "xpBar".
	/// </summary>
	void xpCheck() {
		
	selectedOne.BroadcastMessage("xpBar");
		
	}
	
	/// <summary>
	/// Relays to selectedOne and its children as "recheckStatus".
	/// </summary>
	void statusTime() {
		
		selectedOne.BroadcastMessage ("recheckStatus");
	}
	
	
	/// <summary>
	/// Refreshes the current selection: it broadcasts "recheck" and drops both buttons over 0.05 s.
	/// After that wait, it re-centres on selectedOne, restores the name and matching button, and
	/// sends "turnOn2" rather than "turnOn".
	/// </summary>
	IEnumerator recheckTrophy() {
		
		selectedOne.BroadcastMessage("recheck");
		

		LeanTween.moveLocal(button2, new Vector3(button1.transform.localPosition.x, 5, button1.transform.localPosition.z), 0.05f).setEase (LeanTweenType.easeInQuad);
		LeanTween.moveLocal(button1, new Vector3(button1.transform.localPosition.x, 5, button1.transform.localPosition.z), 0.05f).setEase (LeanTweenType.easeInQuad);
		
		
		yield return new WaitForSeconds(0.05f);
		
		component.Text = selectedOne.name.ToUpper();
		LeanTween.move (this.gameObject, new Vector3 (selectedOne.transform.position.x - 6.5f, myTransform.position.y, myTransform.position.z), 0.5f).setEase (LeanTweenType.easeOutQuad);
		
		
		if (selectedOne.name == "?")
			LeanTween.moveLocal(button2, new Vector3(button1.transform.localPosition.x, 3.48f, button1.transform.localPosition.z), 0.25f).setEase(LeanTweenType.easeOutQuad);
		
		else 
			LeanTween.moveLocal(button1, new Vector3(button1.transform.localPosition.x, 3.48f, button1.transform.localPosition.z), 0.25f).setEase(LeanTweenType.easeOutQuad);
		
		LeanTween.moveLocal(font, new Vector3(4.88f, -1.08f, 19.26f), 0.25f).setEase(LeanTweenType.easeOutQuad);
		selectedOne.SendMessage("turnOn2");
		
		
		
	}
	

}
