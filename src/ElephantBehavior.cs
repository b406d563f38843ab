using UnityEngine;
using System.Collections;

/// <summary>
/// Opponent that attacks the player within 8 units, loses 25 health per player "attackNail" while
/// in contact, and dies at zero.
/// </summary>
public class ElephantBehavior : MonoBehaviour {
	
	public GameObject Source;
	public GameObject SideCamera;
	public GameObject MainCamera;
	public GameObject Controls;
	public GameObject AttackButton;
	public GameObject Bars;
	bool waitingHealth = true;
	bool isHitArmed = false;
	int Health = 100;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance(Source.transform.position,gameObject.transform.position);
		// isHitArmed is cleared on each hit, so one trigger entry yields at most one 25-point
		// hit; four entries kill it, and once dead it takes no more.
		if(Source.animation.IsPlaying("attackNail") && isHitArmed && Health > 0)
		{
			isHitArmed = false;
			Health = Health - 25;
			if(Health <= 0)
			{
				Health = 0;
				 gameObject.animation.Play("death");
				// Health stays clamped at 0, so later re-entries during the 4-second destroy
				// delay take no hit.
				InitializeDeath();
			}
		}
		if(distance  < 8)
		{
			iTween.LookTo(gameObject, Source.transform.position, 2.0f);
			if(Health > 0)
			gameObject.animation.Play("TuskComboAttack");
		}
		// waitingHealth gates damage to 10 every 5 seconds while the attack animation plays.
		if(gameObject.animation.IsPlaying("TuskComboAttack") && waitingHealth == true)
		{
			
			Invoke("WaitForTrue", 5);
			waitingHealth = false;
			StaticVariables.mHealth = StaticVariables.mHealth - 10;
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
	void OnTriggerExit(Collider other) {
		if(other.collider.tag == "Player" && Health > 0)
		{
			gameObject.animation.Play("idle");
			isHitArmed = false;
		}
	}

	void InitializeDeath()
	{
        Handheld.Vibrate();
        StaticVariables.NoofAnimalsDied =StaticVariables.NoofAnimalsDied +1;
        GameObject bloodObj = (GameObject)Instantiate(Resources.Load("Blood"), gameObject.transform.position, gameObject.transform.rotation);
        DestroyObject(bloodObj, 2);
        gameObject.animation.Play("death");
		StartCoroutine(Normalizing());
		Destroy(gameObject,4);
	}
	
	/// <summary>
	/// Waits the player's "attack" clip length, then restores normal time and the main view; the
	/// object must survive this wait, which Destroy after 4 seconds allows only if the clip is
	/// shorter.
	/// </summary>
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
