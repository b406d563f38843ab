/*
 * Awards points when this object meets something tagged "PlayerSide", writes "<own tag> + <score>"
 * on a floating label and refreshes the global "Score" text. OnTriggerEnter awards the points and
 * destroys the object one second later. OnCollisionEnter may play a hit sound, then picks an
 * effect or removal by this object's own tag, then awards the points unless the game is over or
 * paused or the object is untagged. Each award stops running coroutines and restarts resetText,
 * which blanks the label after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Collisionwithobjects : MonoBehaviour
{
		/// <summary>
		/// Points added to StaticVariables.score on each award; with score 10 the label reads, for
		/// example, "Car + 10".
		/// </summary>
		public int score;
		public string name;
		/// <summary>
		/// Needs a TextMesh component; hidden in Start and shown on the first award, after which it
		/// stays active and only its text is blanked.
		/// </summary>
		public GameObject textdisplay;
  
		private AudioSource hitSound;
		public AudioClip hitClip;
		/// <summary>
		/// The object that destroyObj removes: this instance's own.
		/// </summary>
		GameObject objtoremove;
		GameObject Blood;
		GameObject wallhit;
		GameObject steelhit;
		GameObject fireworks;
		GameObject particle;
		private bool doublecollision = true;
		/// <summary>
		/// An AudioSource is added only when hitClip is assigned, so hitSound stays null otherwise
		/// and OnCollisionEnter checks for that before playing.
		/// </summary>
		void Start ()
		{ 
				textdisplay.SetActive (false);
				if (hitClip != null) {
						hitSound = gameObject.AddComponent<AudioSource> ();
						hitSound.clip = hitClip;
				}
		 
		 

		}
		/// <summary>
		/// Called by name through Invoke, so objtoremove must be set before scheduling it.
		/// </summary>
		void destroyObj ()
		{
				Destroy (objtoremove);
		}
		void OnTriggerEnter (Collider other)
		{
	
				if (other.collider.tag.Equals ("PlayerSide")) {

						if (StaticVariables.iseffects) {
						}
			  	 
						// The label uses this object's own collider tag, not the tag of what
						// touched it.
						textdisplay.GetComponent<TextMesh> ().text = transform.collider.tag +" + "+ score;
				        
						StaticVariables.score += score;
						GameObject.Find ("Score").GetComponent<TextMesh> ().text = StaticVariables.score + "";
						textdisplay.SetActive (true);
						// Stopping earlier coroutines keeps a pending resetText from blanking this
						// new text early; each hit restarts the 1.5 second wait.
						StopAllCoroutines ();
						StartCoroutine (resetText ());
						Destroy (this.gameObject, 1);
				}

		}
		/// <summary>
		/// Inside this method the bare collider property is this object's own collider, so the
		/// branches below choose by this object's tag.
		/// </summary>
		void OnCollisionEnter (Collision other)
		{
				if (other.collider.tag.Equals ("PlayerSide")) {
	
				
						// The sound needs effects on, a running unpaused game, a tag other than
						// the five animal tags, and an AudioSource from Start.
						if (StaticVariables.iseffects && !StaticVariables.isGameOver && !StaticVariables.game_Pause) {
			
								if (!transform.collider.tag.Equals ("Deer") 
										&& !transform.collider.tag.Equals ("Dog")
										&& !transform.collider.tag.Equals ("Sheep")
										&& !transform.collider.tag.Equals ("Wolf")
										&& !transform.collider.tag.Equals ("Hen") && hitSound != null) {
										hitSound.Play ();
								}
				 
						}



						if (collider.tag.Equals ("FuelTank") || collider.tag.Equals ("Car") || collider.tag.Equals ("AeroPlane")) {

								// Vehicles are removed one second later through destroyObj.
								objtoremove = gameObject;
								Invoke ("destroyObj", 1);

								textdisplay.GetComponent<TextMesh> ().text = transform.collider.tag + " + " + score;				        
								StaticVariables.score += score;
								GameObject.Find ("Score").GetComponent<TextMesh> ().text = StaticVariables.score + "";
				
								textdisplay.SetActive (true);
								StopAllCoroutines ();
								StartCoroutine (resetText ());
						} else if (collider.tag.Equals ("JohnnyPump")) { 
								particle = GameObject.Instantiate (Resources.Load ("SteamSpray"), transform.position, transform.rotation) as GameObject; 

						} else if (collider.tag.Equals ("Wall")) {
								wallhit = GameObject.Instantiate (Resources.Load ("wallhit"), transform.position, transform.rotation) as GameObject;
								// Turning off this object's own collider stops further collision
								// callbacks for it.
								collider.enabled = false;
						} else if (collider.tag.Equals ("Fence")) {
								collider.enabled = false;
						} else if (collider.tag.Equals ("TrashCan") || collider.tag.Equals ("Drum") || collider.tag.Equals ("Container") || collider.tag.Equals ("Tree")) {
				 
						} else if (collider.tag.Equals ("Umbrella") || collider.tag.Equals ("LampPost") || collider.tag.Equals ("Barrel") || collider.tag.Equals ("Tree")) {
					
								fireworks = GameObject.Instantiate (Resources.Load ("Fireworks"), transform.position, transform.rotation) as GameObject;
				
						} else if (collider.tag.Equals ("Sheep") || collider.tag.Equals ("Hen") || collider.tag.Equals ("Wolf") || collider.tag.Equals ("Horse") || collider.tag.Equals ("Deer") || collider.tag.Equals ("Dog")) {
					
								// Animal-tagged objects are removed nine seconds later.
								Debug.Log ("Deer Collider");
								Destroy (gameObject, 9);
						}
			
			
						// Any tagged object gives its points here while the game runs; "Untagged"
						// objects give none.
						if (!StaticVariables.isGameOver && !StaticVariables.game_Pause && !collider.tag.Equals ("Untagged")) {
								textdisplay.GetComponent<TextMesh> ().text = transform.collider.tag + " + " + score;
								StaticVariables.score += score;
								GameObject.Find ("Score").GetComponent<TextMesh> ().text = StaticVariables.score + "";
								textdisplay.SetActive (true);
								StopAllCoroutines ();
								StartCoroutine (resetText ());
						}
				}
		}
		/// <summary>
		/// WaitForSeconds counts scaled time, so pausing through Time.timeScale also delays the
		/// blanking.
		/// </summary>
		IEnumerator resetText ()
		{

				yield return new WaitForSeconds (1.5f);
				textdisplay.GetComponent<TextMesh> ().text = string.Empty;
       
		}
		void OnCollisionExit (Collision other)
		{
		}
		
}
