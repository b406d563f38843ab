/*
 * Start switches off MainScript, the GUI and the follow camera. GUION, when called, switches them
 * back on and disables this camera's look-at and Animation components.
 */
using UnityEngine;

public class GUICamera : MonoBehaviour {
	
	
	public GameObject GUIPart;
	
	public GameObject MainScript;
	
	void Start()
	{ 

MainScript.GetComponent<MainScript>().enabled=false;
	GUIPart.SetActive(false);
	gameObject.GetComponent<SmoothFollowCSharp>().enabled=false;
	}
	
	void GUION()
	{ 

		MainScript.GetComponent<MainScript>().enabled=true;
	gameObject.GetComponent<SmoothFollowCSharp>().enabled=true;
	gameObject.GetComponent<SmoothLookAt>().enabled=false;
	gameObject.GetComponent<Animation>().enabled=false;
	GUIPart.SetActive(true);
}
	
}
