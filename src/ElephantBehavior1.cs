/*
 * Controls an enemy elephant that fights the Source object. While Source is inside its trigger and
 * playing attackNail, each armed hit removes 25 health. Within 8 units the elephant turns toward
 * Source and plays its tusk attack, draining StaticVariables.mHealth by 20 at most once per 5
 * seconds. On death it plays a sound and counts the kill, then, after Source's attack clip length,
 * restores the main camera, the controls and the time scale.
 */
using UnityEngine;
using System.Collections;

public class ElephantBehavior1 : MonoBehaviour {
	
	public GameObject Source;
	public GameObject SideCamera;
	public GameObject MainCamera;
	public GameObject Controls;
	public GameObject AttackButton;
	public GameObject Bars;
	bool waitingHealth = true;
	bool isHitArmed = false;
	bool oneTimeAttack = true;
	bool DeathTrue= false;
	int Health = 100;
	AudioScript mAudioScript;
	// Use this for initialization
	void Start () {
	// Requires an object named HudCamera carrying AudioScript; InitializeDeath also uses it.
	mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		mAudioScript.playMusic(13);
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance(Source.transform.position,gameObject.transform.position);
		if(Source.animation.IsPlaying("attackNail") && isHitArmed )
		{
			isHitArmed = false;
			// From 100, hits leave 75, 50, 25, then 0, so the fourth hit kills.
			Health = Health - 25;
			// Health is not clamped here; DeathTrue keeps further hits from re-running InitializeDeath.
			if(Health <= 0 && !DeathTrue)
			{
				DeathTrue = true;
				 gameObject.animation.Play("death");
				InitializeDeath();
			}
		}
		if(distance  < 8)
		{
			iTween.LookTo(gameObject, Source.transform.position, 2.0f);
			if(!DeathTrue)
			gameObject.animation.Play("TuskComboAttack");
		}
		if(gameObject.animation.IsPlaying("TuskComboAttack") && waitingHealth == true)
		{
			
			Invoke("WaitForTrue", 5);
			waitingHealth = false;
			StaticVariables.mHealth = StaticVariables.mHealth - 20;
		}
	}
	
	void WaitForTrue()
	{
		waitingHealth = true;
	}
	
	
	void OnTriggerEnter(Collider other) {
		if(other.collider.tag == "Player")
		{
			isHitArmed = true;
		}
	}
	/// <summary>
	/// While Source stays inside, a hit is re-armed at most once every 3 seconds, with AgainAttack
	/// reopening the window.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if(other.collider.tag == "Player" && oneTimeAttack)
		{
			oneTimeAttack=false;
			isHitArmed = true;
			Invoke("AgainAttack",3);
		}
	}
	void AgainAttack()
	{
		oneTimeAttack=true;
		
	}
	void OnTriggerExit(Collider other) {
		if(other.collider.tag == "Player" && !DeathTrue)
		{
			gameObject.animation.Play("idle");
			isHitArmed = false;
		}
	}

	void InitializeDeath()
	{
         Handheld.Vibrate();
         StaticVariables.NoofAnimalsDied =StaticVariables.NoofAnimalsDied +1;
		mAudioScript.playMusic(12);
       
        gameObject.animation.Play("death");
		print (gameObject.animation.IsPlaying("death"));
		
		StartCoroutine(Normalizing());
		Destroy(gameObject,5);
	}
	
	IEnumerator  Normalizing()
	{
		yield return new WaitForSeconds(Source.animation["attack"].length);
		
		Time.timeScale =1;
        SideCamera.SetActive(false); 
		MainCamera.SetActive(true);
			Bars.SetActive(true);
			Controls.SetActive(true);
		Source.animation.Play("idle");
	}
	
}
