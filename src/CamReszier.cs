/*
 * Sets an orthographic camera's size from the screen's aspect ratio, both at start and on resume.
 * If a "Screen Change(Clone)" object exists, it is attached to this camera, scaled to match and
 * sent leave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CamReszier : MonoBehaviour
{
	public Camera cam;
	public bool dontDoResize;
	public bool charaSelect;

	public virtual System.Collections.IEnumerator Start()
	{
		float height = Screen.height;
		float width = Screen.width;
		// The swap makes height the shorter side, so portrait and landscape screens give the same
		// ratio.
		if(height <= width){}
		else
		{
			float temp = width;
			width = height;
			height = temp;
		}
		
		// A 16:9 screen gives 0.5625, which maps to 0 and a size of 3.4; a 4:3 screen gives 0.75,
		// which maps to 1 and a size of 4.1.
		float ratio = height/width;
		ratio -= 0.5625f;
		ratio /= 0.1875f;
		ratio = 3.4f + 0.7f * ratio;

		if(dontDoResize == true)
		{
		}
		else
		{
			cam.orthographicSize = ratio;
		}
		print(ratio);

		var loader = GameObject.Find("Screen Change(Clone)");
		if(loader != null)
		{
			loader.transform.position = gameObject.transform.position;
			loader.transform.parent = gameObject.transform;

			cam = GetComponent<Camera>();
			var newSize = 3.18f/cam.orthographicSize;

			// The loader is scaled by orthographicSize/3.18, so at a size of 3.18 it keeps a scale
			// of 1.
			loader.transform.localScale = new Vector3(1/newSize, 1/newSize, 1/newSize);
			if(charaSelect == true)
				transform.parent = cam.gameObject.transform;
			
			yield return new WaitForSeconds(0.002f);
			loader.BroadcastMessage("leave");
		}
	}

	public virtual void OnApplicationResume()
	{
		float height = Screen.height;
		float width = Screen.width;
		if(height <= width){}
		else
		{
			float temp = width;
			width = height;
			height = temp;
		}
		
		float ratio = height/width;
		ratio -= 0.5625f;
		ratio /= 0.1875f;
		ratio = 3.4f + 0.7f * ratio;
		cam.orthographicSize = ratio;
	}
}
