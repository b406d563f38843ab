/*
 * Controls one enemy animal that chases the object in Source, bites it, takes damage from it and
 * plays a death sequence. Update measures the distance to Source each frame: under 20 units the
 * NavMeshAgent starts chasing, and at 10 or less a bite starts, with a 4 second cooldown. The
 * trigger callbacks set isHitArmed. Update clears it when Source's "attackNail" animation is
 * playing and takes 20 health. While this object's "attack" animation plays, Update takes 10 from
 * the shared StaticVariables.mHealth at most once per 5 seconds. At zero health InitializeDeath
 * switches to the side camera and slows time, and the Normalizing coroutine switches back.
 */
using UnityEngine;
using System.Collections;

public class ElephantMovement : MonoBehaviour {
	
		void Start () {
			mAudioScript=GameObject.Find("HudCamera").GetComponent<AudioScript>();
			mAudioScript.playMusic(13);
			
		}
		/// <summary>
		/// Invoked 4 seconds after a bite starts, so Update can start the next bite.
		/// </summary>
		void BiteAgain()
		{
			isBite=true;
	
		}
	
		public Transform EnemyHuntPos;
	
		public GameObject Source;
		public GameObject Red;
	
		public GameObject Black;
	
		public GameObject SideCamera;
	
		public GameObject MainCamera;
	
		public GameObject Controls;
	
		public GameObject AttackButton;
	
		public GameObject Bars;
	
		public GameObject Skip;
	
		bool oneTimeAttack=true;
		/// <summary>
		/// Cleared when a bite starts and when this object is hit. It is set back to true only by
		/// BiteAgain.
		/// </summary>
		bool isBite=true;
		bool oneDeath=true;
	
		bool waitingHealth=true;
	
		/// <summary>
		/// Lets the idle animation play once. Starting a chase also clears it, so idle never
		/// replaces run afterwards.
		/// </summary>
		bool noidle=true;
	
		bool isHitArmed;
	
		bool isChasing;
	
		bool DeathTrue;
	
		float Health=100f;
	
		/// <summary>
		/// Set by the first bite. From then on Update no longer plays "run" while chasing, so the
		/// attack animation is not cut off.
		/// </summary>
		bool nowalk;
	
		AudioScript mAudioScript;
	// Update is called once per frame
	void Update () 
	{
			
		float distance = Vector3.Distance(Source.transform.position,gameObject.transform.position);
		// isChasing latches: nothing clears it, so the agent keeps pursuing even if Source moves
		// back beyond 20 units.
		if(distance<20)
		{
		isChasing=true;
		}
		if(distance<=10 && isBite)
		{
			isBite=false;
			nowalk=true;
			mAudioScript.playMusic(1);
			if(!DeathTrue)
			{
			gameObject.animation.Play("attack");
			}
			Invoke("BiteAgain",4f);
		}
		if(distance>10 && distance>20 && noidle)
		{
			
			gameObject.animation.Play("idle");	
			noidle=false;
		}
		if(isChasing)
		{
			// The destination is reassigned every frame, so the agent follows EnemyHuntPos as it
			// moves.
			GetComponent<NavMeshAgent>().destination = EnemyHuntPos.position;
			
			if(!nowalk)
			gameObject.animation.Play("run");
			noidle=false;
						
		}
		// isHitArmed is set by trigger contact and cleared here, so one contact window costs 20
		// health only once. From 100, five hits reach 0.
		if(Source.animation.IsPlaying("attackNail") && isHitArmed)
		{
				isHitArmed=false;
			Health-= 20f;
			// The x scale of the Red bar comes from Health / 200, e.g. 80 health gives 0.4.
			float HealthToUpdate =Health;
				HealthToUpdate/= 200f;
				if(HealthToUpdate<0f)
				{
					Red.SetActive(false);
				
				}
				Red.transform.localScale = new Vector3(HealthToUpdate,1,1);	
			isBite=false;
			// oneDeath makes InitializeDeath run once, even if further hits arrive during the
			// death animation.
			if(Health<=0f)
			{
				isBite=false;
				DeathTrue=true;
					Health=0f;
			if(oneDeath){	
				oneDeath=false;
				InitializeDeath();
			}
			}
		
			
		}
		
		// waitingHealth limits the drain to 10 per 5 seconds, e.g. mHealth 1000 becomes 990.
		// HealthBarManager then scales the "red" bar to 990/1000 = 0.99.
		if(gameObject.animation.IsPlaying("attack") && waitingHealth)
		{
			
			Invoke("WaitForTrue",5f);
			waitingHealth=false;
			StaticVariables.mHealth -=10f;
			GameObject.Find("red").GetComponent<HealthBarManager>().SendMessage("HealthManager");
		}
	}
		void WaitForTrue()
		{
			waitingHealth=true;
		}
	
		void OnTriggerEnter(Collider other)
	{
			if(other.collider.tag=="Player"){
			isHitArmed=true;}
	}
	void OnTriggerStay(Collider other)
	{
			// While Source stays inside the trigger, this re-arms the hit every 3 seconds, so
			// continued contact can cost 20 health per window.
			if(other.collider.tag=="Player" && oneTimeAttack){
			oneTimeAttack=false;
			isHitArmed=true;
			Invoke("AgainAttack",3f);
		}
	}
	void AgainAttack()
	{
		oneTimeAttack=true;
	}
	void OnTriggerExit(Collider other)
	{
		// Leaving the trigger disarms the hit and resumes the run animation, but not once the
		// death sequence has started.
		if(other.collider.tag=="Player"&& !DeathTrue){
			isHitArmed=false;gameObject.animation.Play("run");}
	}
		void InitializeDeath()
		{
			Handheld.Vibrate();
			
			// Half-speed slow motion for the finishing move. Normalizing restores 1.
			Time.timeScale = 0.5f;
			SideCamera.SetActive(true);
			MainCamera.SetActive(false);
			Controls.SetActive(false);
			Bars.SetActive(false);
			AttackButton.SetActive(false);
			Skip.SetActive(true);
			Source.animation.Play("attack");
			mAudioScript.playMusic(12);
			StaticVariables.isDeathAppear=true;
			StaticVariables.NoofAnimalsDied++;
			gameObject.animation.Play("death");
			StartCoroutine(Normalizing());
			Destroy(gameObject,5f);
			StaticVariables.CrocodileHealth=false;
		}
		IEnumerator Normalizing()
		{
			// WaitForSeconds runs on scaled time, so at timeScale 0.5 the real wait is twice the
			// length of the attack clip.
			yield return new WaitForSeconds(Source.animation["attack"].length);
			StaticVariables.isDeathAppear=false;
			
			Time.timeScale = 1f;
			SideCamera.SetActive(false);
			MainCamera.SetActive(true);
			Skip.SetActive(false);
			Bars.SetActive(true);
			Controls.SetActive(true);
			Source.animation.Play("idle");
			
		}
}
