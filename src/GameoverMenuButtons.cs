/*
 * Game-over buttons. Touch-down plays the click sound and touch-up acts. Both actions reset
 * Time.timeScale to 1 first, because the scale carries over into the next loaded scene.
 */
using UnityEngine;

public class GameoverMenuButtons : MonoBehaviour {
	
	AudioScript mAudioScript;
	
	public GameObject MainMenuButton;
	
public GameObject restart;
	
	public GameObject PauseObj;
	
	GameObject btnClick;
	
	public GameObject Controls;
	
	// Use this for initialization
	void Start () {
		
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		

		if(MainMenuButton != null){
			MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
				MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
		}
		
		if(restart != null){
			restart.GetComponent<DialogButton>().TouchDown_Click_Event += restartClickListener;
			restart.GetComponent<DialogButton>().TouchUp_Click_Event += restartUpClickListener;

		}
		
	}
	
	//-----------------------------------------------
	//CHECKING IF BUTTONS HAVE BEEN CLICKED OR NOT
	//-----------------------------------------------
	
	void MainMenuClickListener(GameObject sender){
		
		mAudioScript.playButtonClickSound();
		
	}
	void MainMenuUpClickListener(GameObject sender){
		Time.timeScale=1f;
				// MainMenuClickListener.Start reads this flag to show one ad on return to the
				// menu, then clears it.
				PlayerPrefs.SetInt("ChartBoastPart",1);
				Application.LoadLevel("MainMenuScene");
	
	}

void restartClickListener(GameObject sender){
		
		mAudioScript.playButtonClickSound();
		
	}
	void restartUpClickListener(GameObject sender){
		
	Time.timeScale=1f;
	PauseObj.SetActive(false);
		Controls.SetActive(false);
		
		// Reloads the current scene by index, which restarts the level from its initial state.
		Application.LoadLevel(Application.loadedLevel);
	}


}
