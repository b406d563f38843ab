/*
 * Level-select screen. Start reads the persisted count of unlocked levels and treats a missing
 * value as 1. It then hides the dark button for each unlocked level and the bright button for each
 * locked one. For example, with UnlockedLevels 3, dark children 0–2 and bright children 3–8 are
 * hidden. Each level button's touch-down shows the "loading" sprite and plays a click. Its
 * touch-up re-reads the count, refuses a locked level, stores SelectedLevel and loads the scene
 * named "LevelN".
 */
using UnityEngine;

public class LevelClickListeners : MonoBehaviour {
	
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;
	public GameObject Back;
	
	AudioScript mAudioScript;
	// Use this for initialization
	void Start () {		
	
	// PlayerPrefs.GetInt returns 0 for a missing key, so on first launch this stores 1 and level 1
	// is open.
	int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevel == 0){
			unlockedLevel = 1;
			PlayerPrefs.SetInt("UnlockedLevels", unlockedLevel);
		}
		
		
		//DARK BUTTONS CODE
		GameObject DarkButtonsParent = GameObject.Find("DarkButtons");
		
		// The child index stands for the level number minus one, so DarkButtons must have at least
		// unlockedLevel children in level order.
		for(int i=0;i<unlockedLevel;i++){
			Transform child = DarkButtonsParent.transform.GetChild(i);
			GameObject LevelButtonObject = child.gameObject;
			if(i < unlockedLevel)
				LevelButtonObject.SetActive(false);
			
		}
		
		
		
		
		//BRIGHT BUTTONS CODE
		GameObject BrightButtonsParent = GameObject.Find("BrightButtons");
		
		// Exactly nine bright children are visited, indices 0–8 for levels 1–9. Any index at or
		// above the unlocked count is hidden.
		for(int i=0;i<9;i++){
			Transform child = BrightButtonsParent.transform.GetChild(i);
			GameObject LevelButtonObject = child.gameObject;
			if(i >= unlockedLevel)
				LevelButtonObject.SetActive(false);
		}
		
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		
		// Each button gets a touch-down and touch-up pair: Level1 to Level9, then Back.
		Level1.GetComponent<DialogButton>().TouchDown_Click_Event += Level1ClickListener;
		Level1.GetComponent<DialogButton>().TouchUp_Click_Event += Level1UpClickListener;
		
		Level2.GetComponent<DialogButton>().TouchDown_Click_Event += Level2ClickListener;
		Level2.GetComponent<DialogButton>().TouchUp_Click_Event += Level2UpClickListener;
		
		Level3.GetComponent<DialogButton>().TouchDown_Click_Event += Level3ClickListener;
		Level3.GetComponent<DialogButton>().TouchUp_Click_Event += Level3UpClickListener;
		
		Level4.GetComponent<DialogButton>().TouchDown_Click_Event += Level4ClickListener;
		Level4.GetComponent<DialogButton>().TouchUp_Click_Event += Level4UpClickListener;
		
		Level5.GetComponent<DialogButton>().TouchDown_Click_Event += Level5ClickListener;
		Level5.GetComponent<DialogButton>().TouchUp_Click_Event += Level5UpClickListener;
		
		Level6.GetComponent<DialogButton>().TouchDown_Click_Event += Level6ClickListener;
		Level6.GetComponent<DialogButton>().TouchUp_Click_Event +=Level6UpClickListener;
		
		Level7.GetComponent<DialogButton>().TouchDown_Click_Event += Level7ClickListener;
		Level7.GetComponent<DialogButton>().TouchUp_Click_Event +=Level7UpClickListener;
		
		Level8.GetComponent<DialogButton>().TouchDown_Click_Event += Level8ClickListener;
		Level8.GetComponent<DialogButton>().TouchUp_Click_Event +=Level8UpClickListener;
		
		Level9.GetComponent<DialogButton>().TouchDown_Click_Event += Level9ClickListener;
		Level9.GetComponent<DialogButton>().TouchUp_Click_Event +=Level9UpClickListener;
		
		Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
		Back.GetComponent<DialogButton>().TouchUp_Click_Event +=BackUpClickListener;
		
			
		// Same music call that the main menu makes on start.
		mAudioScript.playMusic(-1);		
	}
	
	
	void AddClickListerToButton(GameObject button){
		
		int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
		
	}
	
	
	// Listeners for Buttons
	
	void Level1ClickListener(GameObject sender){
		// Level1's touch-down alone also writes currentLevel. The other levels' touch-down
		// handlers only show the loading sprite and play the click.
		PlayerPrefs.SetInt("currentLevel",1);
		// The loading sprite is shown on touch-down, so it is visible before the touch-up handler
		// starts the blocking scene load.
		GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled=true;
		mAudioScript.playButtonClickSound();
		
	}
	
	void Level1UpClickListener(GameObject sender){
		
			
	// The unlock count is re-read on touch-up, so the level loads only if the count still allows
	// it.
	int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
	
	if(unlockedLevel < 1)
			return;
		
		// SelectedLevel is persisted before the load, so it is already stored when the next scene
		// starts.
		PlayerPrefs.SetInt("SelectedLevel", 1);
		
		// Loading by scene name requires a scene named "Level1" in the build.
		Application.LoadLevel("Level1");
	}
	
	
	void Level2ClickListener(GameObject sender){
		
		GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled=true;
		
		mAudioScript.playButtonClickSound();
	}
	
	void Level2UpClickListener(GameObject sender){
			int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
	
	// Same guard as level 1, with threshold 2: UnlockedLevels 1 returns without loading.
	if(unlockedLevel < 2)
			return;
		
		PlayerPrefs.SetInt("SelectedLevel", 2);
		
		Application.LoadLevel("Level2");
	}
	
	void Level3ClickListener(GameObject sender){
		
		GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled=true;
		
		mAudioScript.playButtonClickSound();
	}
	
	void Level3UpClickListener(GameObject sender){

int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
	
	// Same guard pattern with threshold 3.
	if(unlockedLevel < 3)
			return;
		
		PlayerPrefs.SetInt("SelectedLevel", 3);
		
		Application.LoadLevel("Level3");
	}
	
	void Level4ClickListener(GameObject sender){
		
		GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled=true;
		
		mAudioScript.playButtonClickSound();
	}
	
	void Level4UpClickListener(GameObject sender){

int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
	
	// Threshold 4. SelectedLevel is written only after the guard passes.
	if(unlockedLevel < 4)
			return;
		
		PlayerPrefs.SetInt("SelectedLevel", 4);
		
		Application.LoadLevel("Level4");
	}
	void Level5ClickListener(GameObject sender){
		
		GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled=true;
		
		mAudioScript.playButtonClickSound();
	}
	
	void Level5UpClickListener(GameObject sender){

int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
	
	// Threshold 5.
	if(unlockedLevel < 5)
			return;
		
		PlayerPrefs.SetInt("SelectedLevel", 5);
		
		Application.LoadLevel("Level5");
	}
	
	void BackClickListener(GameObject sender){
		
		mAudioScript.playButtonClickSound();
	}
	
	void BackUpClickListener(GameObject sender){
		
		// Back goes to the same "CheetahSelection" scene that the main menu's play button opens.
		Application.LoadLevel("CheetahSelection");
	}

	void Level6ClickListener(GameObject sender){
		
		GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled=true;
		
		mAudioScript.playButtonClickSound();
	}
	
	void Level6UpClickListener(GameObject sender){

int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
	
	// Threshold 6.
	if(unlockedLevel < 6)
			return;
		
		PlayerPrefs.SetInt("SelectedLevel", 6);
		
		Application.LoadLevel("Level6");
	}
	void Level7ClickListener(GameObject sender){
		
		GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled=true;
		
		mAudioScript.playButtonClickSound();
	}
	
	void Level7UpClickListener(GameObject sender){

int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
	
	// Threshold 7.
	if(unlockedLevel < 7)
			return;
		
		PlayerPrefs.SetInt("SelectedLevel", 7);
		
		Application.LoadLevel("Level7");
	}
	void Level8ClickListener(GameObject sender){
		
		GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled=true;
		
		mAudioScript.playButtonClickSound();
	}
	
	void Level8UpClickListener(GameObject sender){
int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
	
	// Threshold 8.
	if(unlockedLevel < 8)
			return;
		
		PlayerPrefs.SetInt("SelectedLevel", 8);
		
		Application.LoadLevel("Level8");
	}
	
	void Level9ClickListener(GameObject sender){
		
		GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled=true;
		
		mAudioScript.playButtonClickSound();
	}
	
	void Level9UpClickListener(GameObject sender){
		int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
	
	// Threshold 9. Level 9 needs the highest count of any bright button shown here.
	if(unlockedLevel < 9)
			return;
		
		PlayerPrefs.SetInt("SelectedLevel", 9);
		
		Application.LoadLevel("Level9");
	}
	
	
	
}
