/*
 * Wires the pause menu's main menu, restart and resume buttons: touch-down plays the HudCamera
 * click sound and touch-up acts. Main menu and restart clear StaticVariables.score and the pause
 * flag before loading a scene; resume only clears the pause flag, hides the menu and restores
 * Time.timeScale to 1.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour
{
	public GameObject MainMenuButton;

	public GameObject restart;

	public GameObject PauseObj;

	public GameObject Controls;

	public GameObject resume;

	private AudioScript mAudioScript;

	private GameObject btnClick;

	// Use this for initialization
	private void Start()
	{
		this.mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		// Each button is optional; an unassigned one simply gets no listeners.
		if (this.MainMenuButton != null)
		{
			this.MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.MainMenuClickListener;
			this.MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += this.MainMenuUpClickListener;
		}
		if (this.restart != null)
		{
			this.restart.GetComponent<DialogButton>().TouchDown_Click_Event += this.restartClickListener;
			this.restart.GetComponent<DialogButton>().TouchUp_Click_Event += this.restartUpClickListener;
		}
		if (this.resume != null)
		{
			this.resume.GetComponent<DialogButton>().TouchDown_Click_Event += this.resumeClickListener;
			this.resume.GetComponent<DialogButton>().TouchUp_Click_Event += this.resumeUpClickListener;
		}
	}

	private void MainMenuClickListener(GameObject sender)
	{
		this.mAudioScript.playButtonClickSound();
	}

	private void MainMenuUpClickListener(GameObject sender)
	{
		StaticVariables.score = 0;
		StaticVariables.game_Pause = false;
		// Stores 1 under the ChartBoastPart key before leaving for the main menu scene.
		PlayerPrefs.SetInt("ChartBoastPart", 1);
		Application.LoadLevel("MainMenuScene");
	}

	private void restartClickListener(GameObject sender)
	{
		this.mAudioScript.playButtonClickSound();
	}

	private void restartUpClickListener(GameObject sender)
	{
		StaticVariables.score = 0;
		StaticVariables.game_Pause = false;
		// PauseObj and Controls must be assigned here; the menu is hidden and Controls shown
		// before the current level index is reloaded.
		this.PauseObj.SetActive(false);
		this.Controls.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
	}

	private void resumeClickListener(GameObject sender)
	{
		this.mAudioScript.playButtonClickSound();
	}

	private void resumeUpClickListener(GameObject sender)
	{
		Time.timeScale = 1f;
		StaticVariables.game_Pause = false;
		this.PauseObj.SetActive(false);
		this.Controls.SetActive(true);
	}
}
