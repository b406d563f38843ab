/*
 * Runs one level of play. On start it asks for an interstitial ad, picked by counters saved in
 * PlayerPrefs. It then resets the shared StaticVariables state, starts the music and hooks up the
 * pause and camera buttons. Each frame it hides or shows the on-screen controls depending on which
 * panels are open, counts down the level clock and tests the win and loss conditions. A win
 * unlocks the next level and shows the success panel after the attack clip ends; a loss plays the
 * death clip and shows the fail panel three seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainScript : MonoBehaviour {

	public GameObject ObjSuccess;
	public GameObject ObjFail;
	public GameObject PauseButton;
	public GameObject PauseObject;
	public GameObject Bars;
	public GameObject Buttons;
	public GameObject Player;
	public GameObject AttackButton;
	public GameObject Objective;
	public GameObject Controls;
	public GameObject Skip;
	public GameObject CameraButton;
	public GameObject MainCamera;
	public GameObject CameraRotate;
	public GameObject pivot;

	/// <summary>
	/// Lets the death clip and death music start only once, although the loss test runs every
	/// frame.
	/// </summary>
	private bool onetimeDie = true;
	AudioScript mAudioScript;
	/// <summary>
	/// Shared by the win and fail routines, so only the first of them to run plays its result
	/// sound.
	/// </summary>
	private bool onetimeSound = true;
	/// <summary>
	/// True while the camera uses the far follow settings; each release of the camera button flips
	/// it.
	/// </summary>
	private bool camerapos = true;
	/// <summary>
	/// Kill target: the level is won once StaticVariables.NoofAnimalsDied reaches this.
	/// </summary>
	public int DeerDied;
	
	/// <summary>
	/// Seconds left on the level clock; Update counts it down and holds it at zero.
	/// </summary>
	public float TargetTime ;
	public TextMesh TimeText;
	public TextMesh NoDeerDied;
	/// <summary>
	/// Set once the win condition holds, which stops the clock.
	/// </summary>
	private bool TimePause;
	
	
	// Use this for initialization
	void Start () {
	GssAdSdk.TenlogixAds.destroyBanners();

		// Time.timeScale is global and the pause and fail paths set it to 0, so it is restored
		// here.
		Time.timeScale = 1f;
		int Ads = PlayerPrefs.GetInt("Ads");
		
		// Even "Ads" requests the "GamePlay" ad; odd "Ads" defers to "Adsss", which alternates
		// "MainMenu" and "GamePlay1". With both counters at 0 (a missing key reads 0), four starts
		// give GamePlay, MainMenu, GamePlay, GamePlay1.
		if (Ads%2==0)
		{
			
			GssAdSdk.TenlogixAds.getInterestitial("GamePlay", "pictureZone");
			Ads = Ads + 1;
			
			PlayerPrefs.SetInt("Ads",Ads);
			
		}
		else if (Ads%2==1)
		{
			Ads = Ads + 1;
			
			int Adsss = PlayerPrefs.GetInt("Adsss");
			
			if (Adsss%2==0)
			{
				
				GssAdSdk.TenlogixAds.getInterestitial("MainMenu", "pictureZone");
				Adsss = Adsss + 1;
				PlayerPrefs.SetInt("Adsss",Adsss);
				
			}
			else if (Adsss%2==1)
			{
				
				GssAdSdk.TenlogixAds.getInterestitial("GamePlay1", "pictureZone");
				Adsss = Adsss + 1;
				PlayerPrefs.SetInt("Adsss",Adsss);
			}
			
			PlayerPrefs.SetInt("Ads",Ads);
			
		}
 
		StaticVariables.resetValues ();
		// Needs an object named HudCamera with an AudioScript; every later sound call goes through
		// this reference.
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);
		// Each button plays a click sound on press and does its action on release.
		PauseButton.GetComponent<DialogButton> ().TouchDown_Click_Event += pauseButtonClickListener;
		PauseButton.GetComponent<DialogButton> ().TouchUp_Click_Event += pauseButtonUpClickListener;
		CameraButton.GetComponent<DialogButton> ().TouchDown_Click_Event += CameraButtonClickListener;
		CameraButton.GetComponent<DialogButton> ().TouchUp_Click_Event += CameraButtonUpClickListener;
		CameraRotate.GetComponent<DialogButton> ().TouchDown_Click_Event += CameraRotateClickListener;
		CameraRotate.GetComponent<DialogButton> ().TouchUp_Click_Event += CameraRotateUpClickListener;
	}
	
	public void CameraRotateClickListener(GameObject Sender){
		mAudioScript.playButtonClickSound ();
		
	}
	public void CameraRotateUpClickListener(GameObject Sender){
		// Each release turns the camera pivot a further 90 degrees about the vertical axis and
		// zeroes the other two angles.
		pivot.transform.eulerAngles = new Vector3(0f,pivot.transform.eulerAngles.y + 90 , 0f );
		
	}
	
	public void CameraButtonClickListener(GameObject Sender){
		mAudioScript.playButtonClickSound ();
		
	}
	public void CameraButtonUpClickListener(GameObject Sender){
		
		// Switches between a close follow (distance 0.7, height 0.2) and a far one (6.78, 1.5);
		// since camerapos starts true, the first press moves the camera in close.
		if(camerapos){
			
			MainCamera.GetComponent<SmoothFollowCSharp>().distance = 0.7f;
			MainCamera.GetComponent<SmoothFollowCSharp>().height = 0.2f;
			camerapos = false;
		}
		else if(!camerapos)
		{
			MainCamera.GetComponent<SmoothFollowCSharp>().distance = 6.78f;
			MainCamera.GetComponent<SmoothFollowCSharp>().height = 1.5f;
			camerapos = true;
		}
	}
	public void pauseButtonClickListener(GameObject Sender){
		
		mAudioScript.playButtonClickSound ();
		
	}
	public void pauseButtonUpClickListener(GameObject Sender){
		
		// Stopping time freezes play; the same ad alternation as in Start then runs and advances
		// the same saved counters.
		Time.timeScale = 0;
		PauseObject.SetActive (true);
		
		int Ads = PlayerPrefs.GetInt("Ads");
		
		if (Ads%2==0)
		{
			
			GssAdSdk.TenlogixAds.getInterestitial("GamePlay", "pictureZone");
			Ads = Ads + 1;
			
			PlayerPrefs.SetInt("Ads",Ads);
			
		}
		else if (Ads%2==1)
		{
			Ads = Ads + 1;
			
			int Adsss = PlayerPrefs.GetInt("Adsss");
			
			if (Adsss%2==0)
			{
				
				GssAdSdk.TenlogixAds.getInterestitial("MainMenu", "pictureZone");
				Adsss = Adsss + 1;
				PlayerPrefs.SetInt("Adsss",Adsss);
				
			}
			else if (Adsss%2==1)
			{
				
				GssAdSdk.TenlogixAds.getInterestitial("GamePlay1", "pictureZone");
				Adsss = Adsss + 1;
				PlayerPrefs.SetInt("Adsss",Adsss);
			}
			
			PlayerPrefs.SetInt("Ads",Ads);
			
		}				
	}
	void Update(){
		
		Player = GameObject.FindWithTag("Player");
		
		NoDeerDied.text = StaticVariables.NoofAnimalsDied.ToString();
		
		// Hides the controls, attack button, bars and pause button while any result, objective or
		// pause panel or the skip object is showing, or while the player is attacking.
		if (PauseObject.activeInHierarchy ||  Objective.activeInHierarchy || ObjSuccess.activeInHierarchy ||  ObjFail.activeInHierarchy || Player.animation.IsPlaying("attack") || Skip.activeInHierarchy) {
			Controls.SetActive(false);
			AttackButton.SetActive (false);
			Bars.SetActive(false);
			PauseButton.SetActive(false);
		}
		
		else if(!PauseObject.activeInHierarchy ||  !Objective.activeInHierarchy || !ObjSuccess.activeInHierarchy ||  !ObjFail.activeInHierarchy || !Player.animation.IsPlaying("attack") || !Skip.activeInHierarchy){
			Bars.SetActive(true);
			Controls.SetActive(true);
			AttackButton.SetActive (true);
			PauseButton.SetActive(true);	
		}
		
		
		if (StaticVariables.mHealth > 0 && DeerDied <= StaticVariables.NoofAnimalsDied && TargetTime > 0 ) {
			
			TimePause = true;
			
			// Unlocks the level after the selected one, capped at 9, and never lowers the saved
			// value. For example, SelectedLevel 3 with UnlockedLevels 2 saves 4; with
			// UnlockedLevels 5 nothing changes.
			var levelUnlocked = PlayerPrefs.GetInt ("SelectedLevel") + 1;
			var unlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
			if (levelUnlocked <= 9 && unlockedLevels < levelUnlocked) {
				PlayerPrefs.SetInt ("UnlockedLevels", levelUnlocked);
			}
			
			StartCoroutine (WaitAttackAnim ());		
		}
		
		// && binds tighter than ||, so zero health is a loss whatever the time or kill count;
		// otherwise a loss needs the time to run out short of the target.
		if (DeerDied > StaticVariables.NoofAnimalsDied && TargetTime <= 0 || StaticVariables.mHealth <= 0) {
			mAudioScript.playMusic(4);
			AttackButton.SetActive (false);
			if(StaticVariables.mHealth <= 0 && onetimeDie){
				Player.animation.Play ("die");
				print("Death Here");
				onetimeDie = false;
				mAudioScript.playMusic(5);
			}
			
			// The fail panel waits three seconds so the death clip can play.
			Invoke("WaitForDeathAnim",3.0f);
		}
		
		// The clock runs only while no success, pause or objective panel is open and the player is
		// not attacking.
		if (!ObjSuccess.activeInHierarchy &&  !PauseObject.activeInHierarchy && !Objective.activeInHierarchy && !Player.animation.IsPlaying("attack")) {
			
			if(!TimePause){
				TargetTime -= Time.deltaTime;
				
			}
			
			if(TargetTime < 0){
				TargetTime = 0; 
			}
			
			
			
			TimeText.text = ToHoursMinutesSeconds(TargetTime);
		}
		
		
	}

	IEnumerator WaitAttackAnim(){
		
		// Waits one full attack clip so the kill finishes before the success panel appears.
		yield return new WaitForSeconds(Player.animation["attack"].length);
		GameObject.Find("HudCamera").audio.Stop();
		if(onetimeSound){
			onetimeSound = false;
			if(StaticVariables.soundsEnabled){
				GameObject.Find("LevelSuccess").audio.Play();		
			}
		}
		ObjSuccess.SetActive (true);
	}
	void  WaitForDeathAnim (){
		GameObject.Find("HudCamera").audio.Stop();
		if(onetimeSound){
			onetimeSound = false;
			if(StaticVariables.soundsEnabled){
				GameObject.Find("LevelFail").audio.Play();		
			}
		}
		// Stopping time freezes everything behind the fail panel.
		Time.timeScale = 0;
		ObjFail.SetActive (true);
	}

	/// <summary>
	/// Builds MM:SS, and minutes are not wrapped at 60. For example, 125.7 gives 5.7 for the
	/// seconds part and (int)125 / 60 = 2 for the minutes, so the text is "02:05".
	/// </summary>
	string ToHoursMinutesSeconds(float seconds)
	{
		float hsecs = seconds % 60;
		
		int minutes = (int) seconds / 60;
		
		// The joined text has no braces, so string.Format returns it unchanged.
		return string.Format(ToDualDigit (minutes) + ":" + ToDualDigit((int) hsecs));
	}

	/// <summary>
	/// Builds "MM Min, SS Sec", or only the minutes and a fixed word when the seconds part is zero;
	/// 90 gives "01 Min, 30 Sec".
	/// </summary>
	string ToMinutesSeconds(float seconds)
	{
		float hsecs = seconds % 60;
		
		int minutes = (int) seconds / 60;
		
		if (!(ToDualDigit((int)hsecs).Equals ("00"))) {
						return string.Format ("{0}" + " Min, " + ToDualDigit ((int)hsecs) + " Sec", ToDualDigit (minutes));
				} else {
			return string.Format (ToDualDigit (minutes) + " Mintues");
				}
	}

	
		
	/// <summary>
	/// Pads one digit to two: 7 gives "07", and 42 stays "42".
	/// </summary>
	string ToDualDigit(int value)
	{
		if (value < 10)
			return "0" + value;
		return string.Empty + value;
	}

}
