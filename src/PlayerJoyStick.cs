/*
 * Turns a finger on the stick's GUI texture into player movement. It follows one finger by its id
 * and keeps the stick graphic within maxJoyDelta of its resting spot. From the stick's offset it
 * picks a speed and a movement clip, then turns the player and moves it through its
 * CharacterController. Lifting the finger, or sliding it out of the left quarter of the screen,
 * resets the stick and plays idle; nothing runs while StaticVariables.game_Pause is set.
 */
using UnityEngine;

public class PlayerJoyStick : MonoBehaviour {
	private float speed = 1f;
	public float playerSpeed = 0.5f;
	public Transform player;
	private CharacterController controller;
	public GameObject MainCamera;
	/// <summary>
	/// Index of the watched touch in this frame's touch list; fingerId holds its lasting id; -1
	/// means none.
	/// </summary>
	private int touchToWatch = -1;
	private int fingerId = -1;
	private bool isMovingBackWard;
	/// <summary>
	/// Largest distance of the stick from rest, in screen fractions, because touch positions are
	/// divided by the screen size.
	/// </summary>
	public float maxJoyDelta = 0.05f;
	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta;
	private Transform joyTrans;

	public bool isJoyStickTouched = false;
	private float distanceSpeed = 0f;
	/// <summary>
	/// Starts at 2, then cycles between 1 and 2.
	/// </summary>
	private int animIndex = 2;
	private string[] AnimationClipsIdle;
	private string[] AnimationClipsWalk;

	AudioScript mAudioScript;
	public bool isWallAppear = false;
	
	
	// Use this for initialization
	void Start () {
		joyTrans = transform;
		joystickOrigionalpos = transform.position;
		controller = player.gameObject.GetComponent<CharacterController>();
		AnimationClipsIdle = new string[]{"idle","idle","idle"};
		AnimationClipsWalk = new string[]{"walk","run","walkback"};
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		
		controller = player.GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!StaticVariables.game_Pause){
		// A new grab is sought only while the stick is free; the first touch that hits the texture
		// takes it.
		if (Input.touchCount > 0 && !isJoyStickTouched) {
			for (int i=0; i<Input.touchCount; i++) {
				if (guiTexture != null) {
					if (guiTexture.HitTest (Input.GetTouch (i).position)) {
						isJoyStickTouched = true;
						StaticVariables.isTouchPressed = true;
						touchToWatch = i;
						fingerId = Input.GetTouch (i).fingerId;
						break;
					}
				}
			}
		}else if(Input.touchCount==0 && isJoyStickTouched){
			isJoyStickTouched = false;
			StaticVariables.isTouchPressed = false;
			joyTrans.position = joystickOrigionalpos;
			touchToWatch = -1;
			runIdleAnim();
		}

		if (isJoyStickTouched && Input.touchCount > 0) {
			// The watched finger's index shifts as other fingers lift, so it is found again by id.
			touchToWatch = -1;
			for (int i=0; i<Input.touchCount; i++) {
				if (Input.GetTouch (i).fingerId == fingerId)
					touchToWatch = i;
			}
			// If the watched finger leaves the left quarter of the screen or lifts, the stick is released.
			if(touchToWatch >= 0 && Input.GetTouch (touchToWatch).position.x<Screen.width/4){
			joyTrans.position = moveJoyStick ();
			moveHorseWithRotation ();
			}else{
				isJoyStickTouched = false;
				joyTrans.position = joystickOrigionalpos;
				runIdleAnim();
			}
		}
	}
	}

	
	Vector3 moveJoyStick (){
		float x = Input.GetTouch (touchToWatch).position.x / Screen.width;
		float y = Input.GetTouch (touchToWatch).position.y / Screen.height;

		// Offset from rest, clamped to maxJoyDelta: with rest at (0.1, 0.1) and a touch at (0.2,
		// 0.1), the offset 0.1 is cut to 0.05, giving (0.15, 0.1).
		Vector3 tempPos = Vector3.ClampMagnitude (new Vector3 (x - joystickOrigionalpos.x, y - joystickOrigionalpos.y, 0), maxJoyDelta)+joystickOrigionalpos;
		
		// x is the negated vertical offset and z the horizontal one, so the example above gives z
		// 0.05 and x 0.
		joyDelta = new Vector3 ( -1*(tempPos.y - joystickOrigionalpos.y), 0, tempPos.x - joystickOrigionalpos.x);
		
		distanceSpeed = Vector3.Distance (tempPos, joystickOrigionalpos);

		// joyTrans still holds last frame's spot here; below 0.11 of the screen height counts as
		// pulling back.
		if(joyTrans.position.y<0.11){
			isMovingBackWard = true;
		}else{
			isMovingBackWard = false;
		}
		// Under 0.04 or pulled back plays walkback at speed 3; 0.04 to 0.07 walks at 2; beyond
		// that runs at 3. With the default maxJoyDelta of 0.05, running needs a larger inspector
		// value.
		if (distanceSpeed < 0.04 || isMovingBackWard) {
			speed=3f;
			runWalkAnim(2);
			
		} else if( distanceSpeed>=0.04 && distanceSpeed <= 0.07){
			speed=2f;	
			runWalkAnim(0);
		}else if( distanceSpeed>0.07){
			speed=3f;	
			runWalkAnim(1);
		}

		return tempPos;

	}

	public void runIdleAnim(){

		player.animation.Play (AnimationClipsIdle [animIndex]);
		animIndex = animIndex+1;
		if(animIndex>2){
			 animIndex = 1;
		}
		
	}
	public void runWalkAnim(int animIndexX){
		player.animation.Play (AnimationClipsWalk [animIndexX]);	
	}

	public void moveHorseWithRotation(){
		// The turn is not scaled by deltaTime: z 0.05 at speed 3 turns 2.25 degrees each frame.
		player.Rotate (player.up * joyDelta.z * speed*15);		
		// Pushing up makes x negative, so -x moves forward: an offset of 0.05 at speed 3 gives
		// 0.05 × 0.5 × 3 × 10 = 0.75 units per second.
		controller.Move ((player.forward* joyDelta.x - player.right *joyDelta.z)* playerSpeed * Time.deltaTime * -1 * speed *10);
	}



}
