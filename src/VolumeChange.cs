/*
 * Controls a music AudioSource. Start applies the "bgm" preference when "ScreenSet2" is 3, and the
 * coroutines fade the volume in fixed steps, usually one step per frame since each 0.002 s wait is
 * shorter than a frame. A saver instance survives scene loads until scene 1 or 5 removes it, or
 * until scene 2 flags "destroyTrophyMusic" for the next copy to start.
 */
using UnityEngine;
using System.Collections;

public class VolumeChange : MonoBehaviour {

	public AudioSource haha;
	public bool saver;
	public bool option;
	public bool option2;
	
	void Start () {
		
		if (PlayerPrefs.GetInt("ScreenSet2") == 3) {
		
			if (PlayerPrefs.GetInt ("bgm") == 0 && option == false)
					haha.volume = 0;
			else if (PlayerPrefs.GetInt("bgm") == 1)
					this.gameObject.SetActive (true);
			else 
					this.gameObject.SetActive (false);
				
			if (PlayerPrefs.GetInt ("bgm") == 0 && option == true && option2 == true)
				Destroy (this.gameObject);
					
			// A saver instance either consumes the destroy flag and removes itself or persists
			// across loads; haha.Play below runs either way.
			if (saver == true)
				
				if (PlayerPrefs.GetInt ("destroyTrophyMusic") == 1) {

						PlayerPrefs.SetInt ("destroyTrophyMusic", 0);
						Destroy (this.transform.gameObject);

				} else
						DontDestroyOnLoad (this.transform.gameObject);
			
				haha.Play ();
		
		} else
			haha.Play();
		
	}
	
	
	IEnumerator lower() {
		
		
		if (haha.volume > 0.1f) {
			
			// 25 steps of 0.01 lower the volume by 0.25, for example from 0.5 to 0.25.
			for (int x = 0; x < 25; x++) {
				
				haha.volume -= 0.01f;
				
				yield return new WaitForSeconds (0.002f);
				
			}
			
		}
		
	}
	
	IEnumerator lower2() {
		
		
		if (haha.volume > 0.1f) {
			
			for (int x = 0; x < 55; x++) {
				
				haha.volume -= 0.015f;
				
				yield return new WaitForSeconds (0.002f);
				
			}
			
		}
		
	}
	
	IEnumerator normal() {
		
		if (haha.volume < 0.1f && PlayerPrefs.GetInt("bgm") == 1) {
			
			for (int z = 0; z < 25; z++) {
				
				
				haha.volume += 0.01f;
				
				
				yield return new WaitForSeconds (0.002f);
				
			}	
			
		}
		
	}
	
	void normal2() {
		
		if (PlayerPrefs.GetInt ("bgm") == 1)
			haha.volume = 0.25f;
	}
	
	IEnumerator OnLevelWasLoaded(int level) {
		
		if (level == 1 && saver == true) {
			for (int x = 0; x < 55; x++) {
				
				haha.volume -= 0.015f;
				
				yield return new WaitForSeconds (0.002f);
				
			}
			
			Destroy (this.transform.gameObject);

		}
		
		if (level == 5 && saver == true)
			Destroy (this.transform.gameObject);
		
		if (level == 2 && saver == true)
			PlayerPrefs.SetInt ("destroyTrophyMusic", 1);
		
	}
}
