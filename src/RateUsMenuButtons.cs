/*
 * Handles the rate prompt: touch-down on either button plays the btnClickSound object's audio when
 * effects are on, and touch-up hides the prompt after recording the choice in PlayerPrefs.
 */
using UnityEngine;

public class RateUsMenuButtons : MonoBehaviour
{
	public GameObject NotNow;

	public GameObject Rate;

	public GameObject RateUs;

	private GameObject btnClick;

	// Use this for initialization
	private void Start()
	{
		if (this.NotNow != null)
		{
			this.NotNow.GetComponent<DialogButton>().TouchDown_Click_Event += this.NotNowClickListener;
			this.NotNow.GetComponent<DialogButton>().TouchUp_Click_Event += this.NotNowUpClickListener;
		}
		if (this.Rate != null)
		{
			this.Rate.GetComponent<DialogButton>().TouchDown_Click_Event += this.RateClickListener;
			this.Rate.GetComponent<DialogButton>().TouchUp_Click_Event += this.RateUpClickListener;
		}
		this.btnClick = GameObject.Find("btnClickSound");
	}

	private void NotNowClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects)
		{
			this.btnClick.audio.Play();
		}
	}

	private void NotNowUpClickListener(GameObject sender)
	{
		// Counts dismissals; GetInt yields 0 for a missing key, so the first Not Now stores 1.
		int num = PlayerPrefs.GetInt("rateDialog");
		num++;
		PlayerPrefs.SetInt("rateDialog", num);
		this.RateUs.SetActive(false);
	}

	private void RateClickListener(GameObject sender)
	{
		if (StaticVariables.iseffects)
		{
			this.btnClick.audio.Play();
		}
	}

	private void RateUpClickListener(GameObject sender)
	{
		// Marks the game as rated, then opens the Play Store page built from the Android package
		// name.
		PlayerPrefs.SetInt("AlreadyRated", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME);
		this.RateUs.SetActive(false);
	}
}
