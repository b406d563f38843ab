/*
 * Drives a player's CharacterController from an on-screen GUITexture joystick, using touches on
 * Android and iPhone and the left mouse button elsewhere. Update decides whether the stick is
 * held; while it is, moveJoyStick turns the pointer into a clamped knob offset, a turn value and a
 * speed tier with its animation, and moveHorseWithRotation then turns and moves the player.
 * Releasing the stick snaps the knob back to rest and plays the idle clip.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour
{
	public Transform player;

	public bool isMovingBackWard;

	public GameObject MainCamera;

	/// <summary>
	/// Rest position of the knob, captured in Start; pointer coordinates are divided by screen size
	/// before being compared to it, so it uses the same 0 to 1 screen fraction.
	/// </summary>
	private Vector3 joystickOrigionalpos;

	private Vector3 joyDelta;

	private Transform joyTrans;

	public bool isJoyStickTouched;

	private float distanceSpeed;

	public float playerSpeed = 0.5f;

	public float maxJoyDelta = 0.05f;

	public int animIndex = 1;

	public string[] AnimationClipsIdle;

	public string[] AnimationClipsWalk;

	private Vector3 TouchPosition;

	private CharacterController controller;

	private float speed = 1f;

	/// <summary>
	/// Finger holding the stick on mobile; set to -1 after that finger lifts.
	/// </summary>
	private int fingerId;

	private AudioScript mAudioScript;

	// Use this for initialization
	private void Start()
	{
		this.joyTrans = this.transform;
		this.joystickOrigionalpos = this.transform.position;
		this.controller = this.player.gameObject.GetComponent<CharacterController>();
		this.AnimationClipsIdle = new string[3]
		{
			"idle",
			"idle",
			"idle"
		};
		this.AnimationClipsWalk = new string[3]
		{
			"walk",
			"run",
			"walkback"
		};
		this.mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		this.controller = this.player.GetComponent<CharacterController>();
	}

	private void Update()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Reset every frame on mobile, so the stick stays held only while some touch is over
			// the texture; the first matching touch wins.
			this.isJoyStickTouched = false;
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (this.guiTexture != null && this.guiTexture.HitTest(Input.GetTouch(i).position) && !this.isJoyStickTouched)
				{
					this.TouchPosition = Input.GetTouch(i).position;
					this.isJoyStickTouched = true;
					this.fingerId = Input.GetTouch(i).fingerId;
				}
				if (Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					if (Input.GetTouch(i).fingerId == this.fingerId)
					{
						this.isJoyStickTouched = false;
						this.joyTrans.position = this.joystickOrigionalpos;
						this.fingerId = -1;
						this.runIdleAnim();
					}
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			if (this.guiTexture != null && this.guiTexture.HitTest(Input.mousePosition))
			{
				print("Joystick Touch");
				this.isJoyStickTouched = true;
				StaticVariables.isTouchPressed = true;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			this.isJoyStickTouched = false;
			this.joyTrans.position = this.joystickOrigionalpos;
			StaticVariables.isTouchPressed = false;
			print("Joystick Touch Not");
			this.runIdleAnim();
		}
		if (this.isJoyStickTouched)
		{
			// Only the left quarter of the screen drives the joystick (x below 270 on a 1080-wide
			// screen). Past it the knob returns to rest. On mobile the joystick's own touch is tested.
			float x = (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) ? this.TouchPosition.x : Input.mousePosition.x;
			if (x < Screen.width / 4)
			{
				this.joyTrans.position = this.moveJoyStick();
				this.moveHorseWithRotation();
			}
			else
			{
				this.isJoyStickTouched = false;
				this.joyTrans.position = this.joystickOrigionalpos;
				this.runIdleAnim();
			}
		}
	}

	private Vector3 moveJoyStick()
	{
		float x = Input.mousePosition.x / Screen.width;
		float y = Input.mousePosition.y / Screen.height;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			x = this.TouchPosition.x / Screen.width;
			y = this.TouchPosition.y / Screen.height;
		}
		// Example: rest (0.1, 0.1) and pointer at (0.2, 0.1) give offset (0.1, 0), clamped to
		// length 0.05, so tempPos is (0.15, 0.1), joyDelta.z is 0.05 and distanceSpeed is 0.05.
		Vector3 tempPos = Vector3.ClampMagnitude(new Vector3(x - this.joystickOrigionalpos.x, y - this.joystickOrigionalpos.y, 0f), this.maxJoyDelta) + this.joystickOrigionalpos;
		this.joyDelta = new Vector3(-1f * (tempPos.y - this.joystickOrigionalpos.y), 0f, tempPos.x - this.joystickOrigionalpos.x);
		this.distanceSpeed = Vector3.Distance(tempPos, this.joystickOrigionalpos);
		// Reads the knob's position before Update assigns the new one, so backward depends on
		// where the knob sat last frame.
		if (this.joyTrans.position.y < 0.11)
		{
			this.isMovingBackWard = true;
		}
		else
		{
			this.isMovingBackWard = false;
		}
		// Tiers: under 0.04 or backward gives speed 2 and walkback, 0.04 to 0.07 gives 1.5 and
		// walk, above 0.07 gives 3 and run; with the default maxJoyDelta of 0.05 the run tier is
		// never reached.
		if (this.distanceSpeed < 0.04 || this.isMovingBackWard)
		{
			this.speed = 2f;
			this.runWalkAnim(2);
		}
		else if (this.distanceSpeed >= 0.04 && this.distanceSpeed <= 0.07)
		{
			this.speed = 1.5f;
			this.runWalkAnim(0);
		}
		else if (this.distanceSpeed > 0.07)
		{
			this.speed = 3f;
			this.runWalkAnim(1);
		}
		return tempPos;
	}

	public void runIdleAnim()
	{
		this.player.animation.Play(this.AnimationClipsIdle[this.animIndex]);
		this.animIndex++;
		if (this.animIndex > 2)
		{
			this.animIndex = 1;
		}
	}

	public void runWalkAnim(int animIndexX)
	{
		this.player.animation.Play(this.AnimationClipsWalk[animIndexX]);
	}

	public void moveHorseWithRotation()
	{
		// The turn is not scaled by frame time: joyDelta.z of 0.05 at speed 1.5 turns 0.75 per
		// frame.
		this.player.Rotate(this.player.up * this.joyDelta.z * this.speed * 10f);
		if (this.isMovingBackWard)
		{
			this.controller.Move(this.player.TransformDirection(Vector3.forward * Time.deltaTime * 10f * -1f));
		}
		else
		{
			this.controller.Move(this.player.TransformDirection(Vector3.forward * Time.deltaTime * this.playerSpeed * this.speed));
		}
	}
}
