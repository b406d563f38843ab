/*
 * Moves a prey animal that flees the player and dies when hit. When the player is 5 to 20 units
 * away and the NavMeshAgent has reached its last target, the animal runs toward a random DeerPos
 * entry. A player inside the trigger arms a hit, and the player's "attack" animation then moves
 * the animal to DeerHunt, disables its agent and kills it once. InitializeDeath plays a sound
 * chosen by tag and destroys the object after seven seconds; Normalizing restores cameras and
 * controls.
 */
using UnityEngine;
using System.Collections;
public class DeerBahaviour : MonoBehaviour
{
		public Transform[] DeerPos;
		public Transform DeerHunt;
		public GameObject Source;
		int i;
		public GameObject SideCamera;
		public GameObject MainCamera;
		public GameObject Controls;
		public GameObject AttackButton;
		public GameObject Bars;
		int Score;
		public NavMeshAgent mNavMeshAgent;
		bool isHitArmed = false;
		/// <summary>
		/// Starts false, so the first run waits until the arrival check below reports the agent
		/// stopped.
		/// </summary>
		bool oneIndex = false;
		bool isNavMesh = false;
		public bool isDeerRun = false;
		private AudioScript mAudioScript;
		// Use this for initialization
		void Start ()
		{
				mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
			
		}

		// Update is called once per frame
		void Update ()
		{
				Source = GameObject.FindWithTag ("Player");
				float DistanceToDeer = Vector3.Distance (Source.transform.position, gameObject.transform.position);

				// Once the agent is disabled, isNavMesh stops the arrival check from reading it
				// again.
				if (DistanceToDeer <= 2 && StaticVariables.TigerAttack) {
						gameObject.GetComponent<NavMeshAgent> ().acceleration = 0;
						gameObject.GetComponent<NavMeshAgent> ().speed = 0;
						isNavMesh = true;
						gameObject.GetComponent<NavMeshAgent> ().enabled = false;
				}
				if (DistanceToDeer < 20 && DistanceToDeer >= 5) {
			
						isDeerRun = true;
				}
		
				if (isDeerRun && oneIndex) {
						oneIndex = false;
						// The int overload excludes its upper bound, giving indices 0 to 8, so
						// DeerPos needs at least nine entries.
						i = Random.Range (0, 9);
						gameObject.animation.Play ("run");
						iTween.LookTo (gameObject, DeerPos [i].position, 2);
						gameObject.GetComponent<NavMeshAgent> ().destination = DeerPos [i].position;
						isDeerRun = false;
				}
		
				if (Source.animation.IsPlaying ("attack") && isHitArmed) {
						isHitArmed = false;
						iTween.MoveTo (gameObject, iTween.Hash ("position", DeerHunt.position, "easeType", "linear", "speed", 20000f, "time", 1f));
						gameObject.GetComponent<NavMeshAgent> ().acceleration = 0;
						gameObject.GetComponent<NavMeshAgent> ().speed = 0;
						isNavMesh = true;
						gameObject.GetComponent<NavMeshAgent> ().enabled = false;
						if (onetimeDeath) {
								onetimeDeath = false;
								InitializeDeath ();

						}
				}
	
				// Arrival means no path pending, remaining distance within stopping distance, and
				// either no path or zero velocity; this allows the next run.
				if (!isNavMesh && !mNavMeshAgent.pathPending) {
						if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance) {
								if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f) {
										oneIndex = true;
										gameObject.animation.Play ("idle");
								}
						}
				}
		
		}
		/// <summary>
		/// Guards InitializeDeath so an animal dies only once even if more hits arrive.
		/// </summary>
		bool  onetimeDeath = true;
		void  OnTriggerEnter (Collider other)
		{
	
				if (other.collider.tag == "Player") {

						isHitArmed = true;
				}
		}
		void  OnTriggerExit (Collider other)
		{
				if (other.collider.tag == "Player") {
						isHitArmed = false;
				}
		}
		void  InitializeDeath ()
		{
				Handheld.Vibrate ();

				// Tags other than Deer, Horse and Zebra die without a sound.
				if (gameObject.tag == "Deer") {
						mAudioScript.playMusic (12);
				} else if (gameObject.tag == "Horse") {
						mAudioScript.playMusic (14);
				} else if (gameObject.tag == "Zebra") {
						mAudioScript.playMusic (15);
				}
				StaticVariables.NoofAnimalsDied++;
				gameObject.animation.Play ("death");
				StartCoroutine (Normalizing ());
				Destroy (gameObject, 7);
		}
		IEnumerator Normalizing ()
		{
				// Waits for the player's attack clip in scaled time before restoring controls and
				// the main camera.
				yield return new WaitForSeconds (Source.animation ["attack"].length);
				Time.timeScale = 1;
				SideCamera.SetActive (false);
				MainCamera.SetActive (true);
				Bars.SetActive (true);
				Controls.SetActive (true);
				Source.animation.Play ("idle");
		}
		

}
