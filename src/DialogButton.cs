/*
 * Turns a sprite object into a pressable button, driven by touches on Android and by the left
 * mouse button elsewhere. Start adjusts scale and position for the screen aspect, then records the
 * resulting scale as the rest size. Each frame Update raycasts from the HUD camera. A press on
 * this object's collider swaps to texture2, shrinks the object by offsetX and offsetY with an
 * elastic iTween, and raises TouchDown_Click_Event; a release restores texture1 and the rest scale
 * and raises TouchUp_Click_Event. SetActive stops all input handling, while SetDisable still lets
 * presses be tracked but suppresses the sprite and scale changes and the down event.
 */
using System;
using UnityEngine;

public class DialogButton : MonoBehaviour
{

    public Sprite texture1;
    public Sprite texture2;
	
	/// <summary>
	/// When false, Update ignores all input; the flag changes only through SetActive.
	/// </summary>
	bool isActive = true;
	/// <summary>
	/// Set when a press starts on this button and cleared on release; only while it is set can a
	/// release raise TouchUp_Click_Event.
	/// </summary>
	private bool isTouchDown;
	
	public bool hasTexture;
	private bool disabled;
	SpriteRenderer render;
	
	public Camera cam;
	
	public bool MultiresPosition = true;
	
	public bool MultiresScale = true;
	
	public int DefaultScreenHeight = 640;
	
	public int DefaultScreenWidth = 960;
	
	/// <summary>
	/// Amount subtracted from the rest scale while pressed; with a rest scale of 1 and 0.5 here,
	/// the button shrinks to 0.5.
	/// </summary>
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	Transform selected;
	/// <summary>
	/// Rest scale, captured in Start after the multi-resolution adjustment so that presses shrink
	/// from, and return to, the adjusted size.
	/// </summary>
	float px;
	float py;
	
	
	public event Action<GameObject> TouchDown_Click_Event = null;

    public event Action<GameObject> TouchUp_Click_Event = null;

    public int Tagging;
	

	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
			
			
		// Falls back to the object tagged HUDCamera; every raycast in Update depends on this
		// camera.
		if(cam == null)
		{
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		}
		
		if(MultiresScale  && MultiresPosition){
			makeMultiresolution(true, true);
		}else if(MultiresPosition){
			makeMultiresolution(false, true);
		}else if(MultiresScale){
			makeMultiresolution(true, false);
		}
		
		
		// Must run after makeMultiresolution, or the release animation would restore the
		// unadjusted width.
		px = transform.localScale.x;
		py = transform.localScale.y;
		
		// Normal and Selected use this renderer, so they only work once Start has run.
		render = gameObject.GetComponent<SpriteRenderer>();
		
	}

    public void SetActive(bool s)
    {
        isActive = s;
    }

    public bool GetActive()
    {
        return isActive;
    }
    
    public void SetDisable(bool s)
    {
    	disabled = s;
    }
    
    public bool isDisabled()
    {
    	return disabled;
    }
    
   
    
    public void Normal()
    {
    	if(hasTexture)
    	{
    		render.sprite = texture1;
    	}
    }
    
    public void Selected()
    {
    	if(hasTexture)
    	{
    		render.sprite = texture2;
    	}
    }
    
    
	void Update () {
		if (isActive) {


			Ray myRay = cam.ScreenPointToRay (Input.mousePosition);

			RaycastHit hit;
		
			if(Application.platform == RuntimePlatform.Android)
			{
				// Every active touch is checked each frame, so any finger can press or release the
				// button.
				for(int i = 0; i < Input.touchCount; ++i)
				{
					Touch _touch = Input.GetTouch(i);

			 		// Construct a ray from the current touch coordinates
		 			myRay = cam.ScreenPointToRay(_touch.position);

			 		if(_touch.phase == TouchPhase.Began)
		 			{
						// A hit only counts within 100 units, on a collider tagged Button that
						// belongs to this object.
						if (Physics.Raycast(myRay, out hit, 100) && hit.collider.tag == "Button") 
						{
							
							print("jump");
							if (hit.collider.transform == transform) 
							{
								
								
								selected = transform;
								isTouchDown = true;
								
							
									
								if(!disabled)
								{
									if(hasTexture)
									{
										render.sprite = texture2;
									}
									
									
									iTween.ScaleTo(gameObject.transform.gameObject,
										iTween.Hash("x",px - offsetX, "y",py - offsetY, "time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
						
										
										if(TouchDown_Click_Event != null) TouchDown_Click_Event(transform.gameObject);
								}
								
								
							}
						
						}
			 		}
			 		else if(_touch.phase == TouchPhase.Ended)
			 		{
			 			// Any touch that ends releases a pressed button, wherever it lifts.
			 			if(isTouchDown)
							{
					
								isTouchDown = false;
								
								if(!disabled)
								{
			 						iTween.ScaleTo(gameObject.transform.gameObject,
										iTween.Hash("x",px, "y",py, "time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
									
									if(hasTexture)
									{
					
										 	render.sprite = texture1;
									}
									
									
									if(TouchUp_Click_Event != null) TouchUp_Click_Event(transform.gameObject);
								}
							}
			 			
			 			
			 			
			 			selected = null;
			 			
			 		}
				}
			 
			
    		}else{
			

				if (Input.GetMouseButtonDown(0))
				{
			
					if (Physics.Raycast(myRay, out hit, 100) && hit.collider.transform == transform) 
					{
						
						selected = transform;
						isTouchDown = true;
						
					
							
						if(!disabled)
						{
							if(hasTexture)
							{
								render.sprite = texture2;
							}
							
							
							iTween.ScaleTo(gameObject.transform.gameObject,
								iTween.Hash("x",px - offsetX, "y",py - offsetY, "time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
				
								
								if(TouchDown_Click_Event != null) TouchDown_Click_Event(transform.gameObject);
						}
						
						
					}
				}
				// While the button is held, the pressed look is reapplied each frame as long as
				// the ray still hits the transform where the press began.
				if (Input.GetMouseButton(0) && selected && !disabled) {
			
					if (Physics.Raycast(myRay, out hit, 100) && selected == hit.collider.transform ) 
					{
						if (isTouchDown) {
				
							if(hasTexture)
							{
				
								 	render.sprite = texture2;
							}
							
							
							iTween.ScaleTo(gameObject.transform.gameObject,
							               iTween.Hash("x",px - offsetX, "y",py - offsetY, "time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
							
						} else {
							iTween.ScaleTo(gameObject.transform.gameObject,
							               iTween.Hash("x",px, "y",py, "time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
						}
					
						
					}
				}else if (Input.GetMouseButtonUp(0) && selected) {
					
					// Here TouchUp_Click_Event is raised outside the disabled check, so a disabled
					// button still reports mouse releases.
					if(isTouchDown)
					{
					
						isTouchDown = false;
						
						if(!disabled)
						{
	 						iTween.ScaleTo(gameObject.transform.gameObject,
								iTween.Hash("x",px, "y",py, "time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
							
							if(hasTexture)
							{
			
								 	render.sprite = texture1;
							}
						}
						
						
						if(TouchUp_Click_Event != null) TouchUp_Click_Event(transform.gameObject);
					
					}
			
					selected = null;
				}
			
			}
	
		}				 
	}
	
	private Rect createRect ()
	{
		return new Rect (cam.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width) / 2
		                 ,Screen.height - cam.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height) / 2
		                 ,Utils.getX(render.sprite.textureRect.width)
		                 ,Utils.getY(render.sprite.textureRect.height));
	}
	
	/// <summary>
	/// Rescales the x axis by the ratio of the current aspect to the default aspect. With the
	/// default 960x640 and a 1280x720 screen, a scale of 1 becomes 1 * 640 / 960 * 1280 / 720,
	/// about 1.185, and position x is multiplied by the same factor. A screen of exactly the
	/// default size gives a factor of 1. The y scale and position are left unchanged.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale,bool MultiresPosition){
	
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
	
		float scaleWidth = transform.localScale.x;
		float scaleHeight = transform.localScale.y;
		float mx = (scaleWidth * DefaultScreenHeight / DefaultScreenWidth) * screenWidth / screenHeight;
		float my = (scaleHeight * DefaultScreenWidth / DefaultScreenHeight) * screenWidth / screenHeight;
	
		if(MultiresScale){
			transform.localScale = new Vector3(mx,transform.localScale.y,transform.localScale.z);
		}
	
		if(MultiresPosition){
			float mpx = (transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth) * screenWidth / screenHeight;
			transform.localPosition = new Vector3(mpx,transform.localPosition.y,transform.localPosition.z);
		}
	
	}
}
