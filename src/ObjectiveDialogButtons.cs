/*
 * Closes the objective dialog when its OK button is released, then shows the Controls and the
 * pause button; pressing OK plays the click sound from the AudioScript found on HudCamera.
 */
using UnityEngine;

public class ObjectiveDialogButtons : MonoBehaviour
{
	public GameObject OK;

	public GameObject Controls;

	public GameObject objectiveDialog;

	public GameObject pauseButton;

	private AudioScript mAudioScript;

	private GameObject btnClick;

	// Use this for initialization
	private void Start()
	{
		this.mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		// With OK unassigned no listener is attached, and the dialog cannot be closed from here.
		if (OK != null)
		{
			this.OK.GetComponent<DialogButton>().TouchDown_Click_Event += this.OKClickListener;
			this.OK.GetComponent<DialogButton>().TouchUp_Click_Event += this.OKUpClickListener;
		}
	}

	private void OKClickListener(GameObject sender)
	{
		this.mAudioScript.playButtonClickSound();
	}

	private void OKUpClickListener(GameObject sender)
	{
		this.objectiveDialog.SetActive(false);
		this.Controls.SetActive(true);
		this.pauseButton.SetActive(true);
	}
}
