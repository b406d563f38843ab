/*
 * Main menu controller, and the network delegate for the ads SDK. Start resets the time scale and
 * starts music. It shows one ad if the game-over screen set its flag, and initializes the SDK once
 * through a NetworkHandler whose callbacks pass fetched data or null to init. It then requests a
 * banner, sets the sound icon from the shared flag and registers touch-down/touch-up handlers for
 * each button. Touch-down handlers play the click sound, and touch-up handlers act: load the
 * selection scene, toggle sound, open store or web pages, or show and hide the like and sound
 * buttons.
 */
using UnityEngine;
using GssAdSdk;

public class MainMenuClickListener : GSSNetworkHandlerDelegate{
	
	
	public GameObject play;
	public GameObject sound;
	public GameObject rateus;
	public GameObject moreapp;
	public GameObject Player;
	
	public GameObject Settings;
	
	public GameObject FbLike;
	AudioScript mAudioScript;
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	bool isLikeSound=true;
	
	void Awake(){
	}
	
	void Start() {
		// Scenes that pause or slow time would otherwise leave their timeScale in effect here.
		Time.timeScale=1f;
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		
		mAudioScript.playMusic(-1);
		
		if(PlayerPrefs.GetInt("ChartBoastPart")==1)
		{
			// The flag is cleared before the ad is requested, so each return from game over
			// triggers one ad. A video ad is preferred, with an interstitial as the fallback.
			PlayerPrefs.SetInt("ChartBoastPart",0);
			if (TenlogixAds.isUnityAdAvailable ()) {
				TenlogixAds.showVideoAd();
			} else {
				TenlogixAds.getInterestitial ("MainMenu", "pictureZone");
			}	
		}
		
		// SDK setup runs only while its initialized flag is false, so returning to this scene does
		// not repeat it. Screen sleep is also disabled here.
		if(!TenlogixAds.tenlogixAdsSdk_initialized)
	 	 {
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			// Passing this object makes NetworkCallSuccess or NetworkCallFailure receive the
			// result of the configuration request.
			NetworkHandler mNetworkHandler =new NetworkHandler(this);
			TenlogixAds.setConfig (false, "com.vg.wildlife.africancheetah",
			                       "African Cheetah Wildlife", "1", mNetworkHandler);
		 }
		
		TenlogixAds.getBanner ("MainMenu", TenlogixAds.BannerTopLeftPosition, true);
		
		TenlogixAds.logScreen("MainMenu");
	
		
	  	// The icon follows the shared static flag, so it matches the sound state carried over from
	  	// other scenes.
	  	if(StaticVariables.soundsEnabled){
	  		sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("VOLUME",typeof(Sprite)) as Sprite;
	  	}else if(!StaticVariables.soundsEnabled){
			sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("VOLUMEoff",typeof(Sprite)) as Sprite;
	  	}
		
	    play.GetComponent<DialogButton>().TouchDown_Click_Event += playCLickEvent;
		play.GetComponent<DialogButton>().TouchUp_Click_Event+=playUpCLickEvent;
		
	    sound.GetComponent<DialogButton>().TouchDown_Click_Event += soundCLickEvent;
		sound.GetComponent<DialogButton>().TouchUp_Click_Event+=soundUpCLickEvent;
		
	    rateus.GetComponent<DialogButton>().TouchDown_Click_Event += rateusCLickEvent;
		rateus.GetComponent<DialogButton>().TouchUp_Click_Event+=rateusUpCLickEvent;
		
	    moreapp.GetComponent<DialogButton>().TouchDown_Click_Event += moreappsCLickEvent;
		moreapp.GetComponent<DialogButton>().TouchUp_Click_Event+=moreappsUpCLickEvent;
		
	    Settings.GetComponent<DialogButton>().TouchDown_Click_Event += SettingsCLickEvent;
		Settings.GetComponent<DialogButton>().TouchUp_Click_Event+=SettingsUpCLickEvent;
		
	    FbLike.GetComponent<DialogButton>().TouchDown_Click_Event += FbLikeCLickEvent;
		FbLike.GetComponent<DialogButton>().TouchUp_Click_Event+=FbLikeUpCLickEvent;
		
		
	}
	

	void OnApplicationQuit () { 
	     FlurryAgent.Instance.onEndSession();   
	}
	
	public override void NetworkCallFailure(string errorMsg)
	{
		// On failure init is still called, with null in place of fetched data.
		TenlogixAds.init (null);
		
	}
	
	public override void NetworkCallSuccess(string data)
	{
		TenlogixAds.init (data);
		
	}

  	void Update(){
		
		
    	// Escape is the Android back key. It quits only on Android.
    	if(Input.GetKeyDown(KeyCode.Escape)){
			if(Application.platform == RuntimePlatform.Android){
				Application.Quit();
			}
		}
	}
	void playCLickEvent(GameObject Sender){
		mAudioScript.playButtonClickSound();
		
		
	}
	void playUpCLickEvent(GameObject Sender){
		Application.LoadLevel("CheetahSelection");
		
	}
	
	
	void soundCLickEvent(GameObject Sender){
		
		mAudioScript.playButtonClickSound();
	}
	void soundUpCLickEvent(GameObject Sender){

		// After the toggle, on plays the same music call as Start and off calls playMusic(-2), and
		// the icon is swapped to match.
		StaticVariables.soundsEnabled=!StaticVariables.soundsEnabled;
		
		if(StaticVariables.soundsEnabled){
			sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("VOLUME",typeof(Sprite)) as Sprite;
		mAudioScript.playMusic(-1);
		}else{
			sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("VOLUMEoff",typeof(Sprite)) as Sprite;
		mAudioScript.playMusic(-2);
		}

		

	}
	

	void rateusCLickEvent(GameObject Sender){
		
		mAudioScript.playButtonClickSound();
		}
	void rateusUpCLickEvent(GameObject Sender){
		// Opens the store page built from the package name constant.
		Application.OpenURL("https://play.google.com/store/apps/details?id="+AdNetworkID_Android.PACKAGE_NAME);
		
		}
	
	void moreappsCLickEvent(GameObject Sender){
		
		mAudioScript.playButtonClickSound();
		}
	void moreappsUpCLickEvent(GameObject Sender){
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
		
		}
	
	
	void SettingsCLickEvent(GameObject Sender){
		
		mAudioScript.playButtonClickSound();
		}
	void SettingsUpCLickEvent(GameObject Sender){
		// isLikeSound starts true, so the first press activates the like and sound buttons and the
		// next press hides them again.
		if(isLikeSound)
		{
			FbLike.SetActive(true);
			sound.SetActive(true);
			isLikeSound=false;
		}
		else
		{
			FbLike.SetActive(false);
			sound.SetActive(false);
			isLikeSound=true;
		}
		
		}
	
	
	
	void FbLikeCLickEvent(GameObject Sender){
		
		mAudioScript.playButtonClickSound();
		}
	void FbLikeUpCLickEvent(GameObject Sender){
		// Opens a fixed social page in the browser.
		Application.OpenURL("https://www.facebook.com/drabedex");	
		}
}
