/*
 * Drives a crocodile enemy that chases and bites the player and dies after player attacks. Each
 * Update finds the Player and measures the distance: within 50 units the NavMeshAgent heads to
 * EnemyHuntPos, and within 10 a bite plays on a four second cooldown. While the bite animation
 * plays, player health drops by 10 at most once every five seconds. Trigger callbacks arm a hit,
 * and an armed hit during the player's "attackNail" animation costs 50 health. At zero health,
 * InitializeDeath slows time and switches to the side camera, and Normalizing restores the normal
 * view. Invoke calls use method names as strings.
 */
using UnityEngine;
using System.Collections;

public class CrocodileBehaviour : MonoBehaviour
{
		public Transform DeerHunt;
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
		/// <summary>
		/// Set by the trigger callbacks and consumed by one hit in Update, so a single attack
		/// animation cannot deal damage twice.
		/// </summary>
		bool isHitArmed = false;
		bool isChasing = false;
		bool oneTimeAttack = true;
		bool isBite = true;
		bool oneDeath = true;
		bool waitingHealth = true;
		bool DeathTrue;
		float Health = 100f;
		private AudioScript mAudioScript;
		// Use this for initialization
		void Start ()
		{
				mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		
		}
		void BiteAgain ()
		{
				isBite = true;
		}
		void Update ()
		{
				
				// Looked up by tag every frame; with no Player-tagged object FindWithTag returns
				// null and the distance call throws.
				Source = GameObject.FindWithTag ("Player");
				float distance = Vector3.Distance (Source.transform.position, gameObject.transform.position);
				
				if (distance < 50) {
						isChasing = true;
				} else {
						isChasing = false;
				}
				
				if (distance <= 10 && isBite) {
						isBite = false;
						mAudioScript.playMusic (1);
						if (!DeathTrue)
								gameObject.animation.Play ("biteHigh");
						Invoke ("BiteAgain", 4);
				}
				// Both conditions reduce to distance over 50, so swimming plays only outside chase
				// range.
				if (distance > 10 && distance > 50) {
				
						gameObject.animation.Play ("swim");
				}
				if (isChasing) {
						GetComponent<NavMeshAgent> ().destination = EnemyHuntPos.position;
			
				}
				if (Source.animation.IsPlaying ("attackNail") && isHitArmed) {
						isHitArmed = false;
						// Worked example: 100 becomes 50, giving a bar width of 50/200 = 0.25; a
						// second hit reaches 0 and starts death.
						Health -= 50;
						float HealthToUpdate = Health;
						HealthToUpdate /= 200;
						
						if (HealthToUpdate < 0) {
								Red.SetActive (false);
				
						}
						Red.transform.localScale = new Vector3 (HealthToUpdate, 0.5f, 0.5f);
						
						isBite = false;
						if (Health <= 0) {
								isBite = false;
								DeathTrue = true;
								Health = 0;
			
								// Health can keep falling on later hits, so oneDeath keeps
								// InitializeDeath from running more than once.
								if (oneDeath) {
			
										oneDeath = false;
										gameObject.animation.Play ("death");
										InitializeDeath ();
								}
						}
				}
				if (gameObject.animation.IsPlaying ("biteHigh") && waitingHealth) {
						// Health drains again only after WaitForTrue resets waitingHealth five
						// seconds later.
						Invoke ("WaitForTrue", 5);
						waitingHealth = false;
						StaticVariables.mHealth -= 10;
						
						GameObject.Find ("red").GetComponent<HealthBarManager> ().SendMessage ("HealthManager");
			
				}
		}
		void WaitForTrue ()
		{
		
				waitingHealth = true;
		}
		void OnTriggerEnter (Collider other)
		{
				if (other.collider.tag == "Player") {
			
						isHitArmed = true;
				}
		}
		void OnTriggerStay (Collider other)
		{
				
				if (other.collider.tag == "Player") {
						// While the player stays inside the trigger, a new hit is armed at most
						// every five seconds.
						if (oneTimeAttack) {
								oneTimeAttack = false;

			
								isHitArmed = true;
								Invoke ("AgainAttack", 5);
						}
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
						gameObject.animation.Play ("swim");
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
				gameObject.animation.Play ("death");
				StartCoroutine (Normalizing ());
				Destroy (this.gameObject, 2);
				StaticVariables.CrocodileHealth = false;
		}
		IEnumerator Normalizing ()
		{
				// WaitForSeconds uses scaled time, so at timeScale 0.5 this waits twice the attack
				// clip's length in real seconds.
				yield return new WaitForSeconds (Source.animation ["attack"].length);
				StaticVariables.isDeathAppear = false;
				Time.timeScale = 1f;
				SideCamera.SetActive (false);
				MainCamera.SetActive (true);
				Skip.SetActive (false);
				Bars.SetActive (true);
				Controls.SetActive (true);
				Source.animation.Play ("idle");
		}
}
