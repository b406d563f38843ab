/*
 * Plays the player's attack when the attack button is released or space is pressed, choosing a
 * style from the loaded level's name: a plain nail attack with sound 6, or a slow-motion attack.
 * The slow-motion path halves Time.timeScale, swaps to the side camera, hides controls and bars,
 * shows Skip, sets static flags, and starts Normalizing, which undoes all of this once the
 * "attack" clip has played. Releasing Skip undoes the same state early.
 */
using UnityEngine;
using System.Collections;

public class AttackButtonScript : MonoBehaviour {

	public GameObject SideCamera;
	public GameObject MainCamera;
	public GameObject Controls;
	public GameObject AttackButton;
	public GameObject Player;
	public GameObject Bars;
	public GameObject Skip;
	AudioScript mAudioScript;
	// Use this for initialization
	void Start ()
	{
		// Found once by object name, so an object named "HudCamera" must exist when Start runs;
		// every attack path calls playMusic on it.
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		if (AttackButton != null) {
				// Only touch release triggers an attack; both touch-down handlers are empty.
				AttackButton.GetComponent<DialogButton> ().TouchDown_Click_Event += AttackButtonClickListener;
				AttackButton.GetComponent<DialogButton> ().TouchUp_Click_Event += AttackButtonUpClickListener;
		}	
		if (Skip != null) {
				Skip.GetComponent<DialogButton> ().TouchDown_Click_Event += SkipClickListener;
				Skip.GetComponent<DialogButton> ().TouchUp_Click_Event += SkipUpClickListener;
		 }
	}
		
	void AttackButtonClickListener (GameObject sender)
	{
	}	
	void AttackButtonUpClickListener (GameObject sender)
	{
		// Level2, Level4, Level6, Level7 and Level9 get the nail attack, and Level1, Level3,
		// Level5 and Level8 get the slow-motion one; any other level name does nothing here.
		if (Application.loadedLevelName == "Level2" || Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level6" ||Application.loadedLevelName == "Level7" ||Application.loadedLevelName == "Level9" ) {
			mAudioScript.playMusic (6);
			Player.animation.Play ("attackNail");

		}
		if (Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level8") {
			StaticVariables.CrocodileHealth=false;
			Skip.SetActive (true);
			StaticVariables.TigerAttack=true;
			// Normalizing's WaitForSeconds counts scaled time, so at 0.5 a 1-second "attack" clip
			// restores normal play after about 2 real seconds, as the clip also plays at half
			// speed.
			Time.timeScale = 0.5f;
			
			SideCamera.SetActive (true);
			MainCamera.SetActive (false);
			Controls.SetActive (false);
			Bars.SetActive (false);
			mAudioScript.playMusic (0);
			Player.animation.Play ("attack");
			StartCoroutine (Normalizing ());
		}
		
			}
	void SkipClickListener (GameObject sender)
	{
	}	
	/// <summary>
	/// Repeats Normalizing's restore so the player can cut the slow motion short; the running
	/// coroutine is not stopped and restores the same state again when its wait ends.
	/// </summary>
	void SkipUpClickListener (GameObject sender)
	{
		mAudioScript.stopWalkingSound ();
		Skip.SetActive (false);
		Time.timeScale = 1;	
		SideCamera.SetActive (false);
		MainCamera.SetActive (true);
		Controls.SetActive (true);
		Bars.SetActive (true);
		Player.animation.Play ("idle");
		
	}
	IEnumerator  Normalizing ()
	{
		
		yield return new WaitForSeconds (Player.animation ["attack"].length);
		Skip.SetActive (false);
		Time.timeScale = 1;	
		
		SideCamera.SetActive (false);
		MainCamera.SetActive (true);
		Controls.SetActive (true);
		Bars.SetActive (true);
		Player.animation.Play ("idle");
		
	}

	// Update is called once per frame
	void Update () {
		// Re-found by tag every frame, replacing whatever was assigned in the Inspector.
		Player = GameObject.FindWithTag ("Player");
		if (Input.GetKeyDown ("space")) {
		if (Application.loadedLevelName == "Level2" || Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level6" ||Application.loadedLevelName == "Level7" ||Application.loadedLevelName == "Level9") {
				mAudioScript.playMusic (6);
				Player.animation.Play ("attackNail");
	
			}
			// Unlike the button path, this also fires in any level while
			// StaticVariables.CrocodileHealth is true, so in a nail level one key press can start
			// both attacks.
			if (Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level5" || StaticVariables.CrocodileHealth || Application.loadedLevelName == "Level8") {
			mAudioScript.playMusic (0);

			StaticVariables.CrocodileHealth=false;
			Skip.SetActive (true);
			Controls.SetActive (false);
			StaticVariables.TigerAttack=true;
			Time.timeScale = 0.5f;
			SideCamera.SetActive (true);
			MainCamera.SetActive (false);
			Bars.SetActive (false);
			Player.animation.Play ("attack");
			StartCoroutine (Normalizing ());
			}
		}
	}
}
