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
		if (OK != null)
		{
			// The click sound plays on touch down, and the dialog only closes on touch up.
			this.OK.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(this.restartClickListener);
			this.OK.GetComponent<DialogButton>().TouchUp_Click_Event += new System.Action<GameObject>(this.restartUpClickListener);
		}
	}

	private void restartClickListener(GameObject sender)
	{
		this.mAudioScript.playButtonClickSound();
	}

	private void restartUpClickListener(GameObject sender)
	{
		// Closing the objective dialog hands input back to the controls and the pause button.
		this.objectiveDialog.SetActive(false);
		this.Controls.SetActive(true);
		this.pauseButton.SetActive(true);
	}
}
