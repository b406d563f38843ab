/*
 * Drives an enemy that idles until Source comes within 50 units, then runs toward EnemyHuntPos
 * through its NavMeshAgent and bites within 5 units. While its "attack" animation plays, it takes
 * 15 from StaticVariables.mHealth and tells the "red" HealthBarManager to update. A trigger
 * contact with a "Player"-tagged collider arms one hit, and if Source is then playing "attackNail"
 * the enemy loses 10 health and its Red bar shrinks. At zero health InitializeDeath plays a
 * slow-motion finish, updates static counters and destroys the enemy, and Normalizing restores the
 * view.
 */
using UnityEngine;
using System.Collections;

public class CheetahBehaviour : MonoBehaviour
{
		
		public Transform EnemyHuntPos;
		public GameObject Source;
		public GameObject Red;
		public GameObject Black;
		bool isHitArmed;
		bool isChasing;
		bool DeathTrue;
		bool isStoprun;
		bool oneTimeAttack = true;
		bool isBite = true;
		public GameObject SideCamera;
		public GameObject MainCamera;
		public GameObject Controls;
		public GameObject AttackButton;
		public GameObject Bars;
		public GameObject Skip;
		bool oneDeath = true;
		AudioScript mAudioScript;
		bool waitingHealth = true;
		float Health = 100;
		// Use this for initialization
		void Start ()
		{
			mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		}
		
		/// <summary>
		/// Invoked 4 seconds after each bite, so at most one bite sound and attack start every 4
		/// seconds.
		/// </summary>
		void BiteAgain ()
		{
				isBite = true;
		}
		// Update is called once per frame
		void Update ()
		{
				float dist = Vector3.Distance (Source.transform.position, gameObject.transform.position);
				// Once the player comes within 50 units the chase starts, and isChasing is never
				// cleared.
				if (dist < 50) {
						isChasing = true;
				}
				if (dist <= 5 && isBite) {
						isBite = false;
						mAudioScript.playMusic (1);
						if (!DeathTrue) {
								// isStoprun is never cleared in this class, so after the first
								// bite Update no longer forces the idle or run animations.
								isStoprun = true;
								gameObject.animation.Play ("attack");
						}
						Invoke ("BiteAgain", 4);
				}
				if (dist > 50 && !isStoprun) {
						gameObject.animation.Play ("idle");
				}
				if (isChasing) {
			
						if (!isStoprun) {
								gameObject.animation.Play ("run");
						}
						gameObject.GetComponent<NavMeshAgent> ().destination = EnemyHuntPos.position;
						
				}
				// isHitArmed is cleared on each hit, so one trigger contact costs one hit.
				// Example: 100 becomes 90 and the bar's x scale becomes 0.09; ten hits reach 0 and
				// start the death.
				if (Source.animation.IsPlaying ("attackNail") && isHitArmed) {
						isHitArmed = false;
						Health = Health - 10;	
						float HealthToUpdate = Health;
						HealthToUpdate = HealthToUpdate / 1000;
						// At exactly 0 the value is not below zero, so the bar stays active at
						// zero width.
						if (HealthToUpdate < 0) {
								Red.SetActive (false);
						}
						Red.transform.localScale = new Vector3 (HealthToUpdate , .1f, .1f);
						isBite = false;
						if (Health <= 0) {
						isBite = false;
						DeathTrue=true;
						Health=0;
						// oneDeath keeps the death sequence to a single run even if more hits land
						// before the object is destroyed.
						if (oneDeath) {
								oneDeath = false;
								gameObject.animation.Play ("death");
								InitializeDeath ();
								
						}						
						
						}
				}
		
				if (gameObject.animation.IsPlaying ("attack") && waitingHealth) {
						// Limits the damage to 15 per 3 seconds while "attack" keeps playing.
						Invoke ("WaitForTrue", 3);
						waitingHealth = false;
						StaticVariables.mHealth -= 15;
						GameObject.Find ("red").GetComponent<HealthBarManager> ().SendMessage ("HealthManager");
						
				}		
		}
		
		void WaitForTrue ()
		{
				waitingHealth = true;
		}
        void OnTriggerEnter(Collider other)
        {
                if (other.collider.tag == "Player") {
			
						isHitArmed = true;
			
		}

        }
		void OnTriggerStay (Collider other)
		{
                // Re-arms a hit while the player stays inside the trigger, at most once every 5
                // seconds through AgainAttack.
                if (other.collider.tag == "Player" && oneTimeAttack) {
			oneTimeAttack=false;
						isHitArmed = true;

						Invoke ("AgainAttack", 5);
			
		} 
		}
		void AgainAttack ()
		{
				oneTimeAttack = true;
		}

		void OnTriggerExit (Collider other)
		{
                if (other.collider.tag == "Player") {
			
						isHitArmed = false;	
			gameObject.animation.Play("run");
		} 
		}
        void InitializeDeath ()
        {
        	
			Handheld.Vibrate ();
			Time.timeScale = 0.5f;
			SideCamera.SetActive (true);
			MainCamera.SetActive (false);
			Controls.SetActive (false);
			Bars.SetActive (false);
			Skip.SetActive (true);
			AttackButton.SetActive (false);
			Source.animation.Play ("attack");
			StaticVariables.isDeathAppear = true;
			StaticVariables.NoofAnimalsDied++;
			gameObject.animation.Play ("die");
			StartCoroutine (Normalizing ());
            // The 5-second delay lets the die animation and the slow-motion view play before the
            // enemy is removed.
            Destroy (this.gameObject,5f);
			StaticVariables.CrocodileHealth=false;
				
        }
		IEnumerator  Normalizing ()
		{
			// Waits for the length of Source's "attack" clip in scaled time, which at timeScale
			// 0.5 is about twice that length in real seconds.
			yield return new WaitForSeconds (Source.animation ["attack"].length);	
			StaticVariables.isDeathAppear=false;
			Time.timeScale = 1;	
			SideCamera.SetActive (false);
			MainCamera.SetActive (true);
			Bars .SetActive (true);
			Controls.SetActive (true);
			Source.animation.Play ("idle");

						
		}
}
