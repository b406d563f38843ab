using UnityEngine;

public class HealthBarManager : MonoBehaviour {
	
	
	
	float health = 1f;
	
	// Use this for initialization
	void Start () {
	
			
	}
	
	// Update is called once per frame
	void Update () {
	
		
	}
	
	void HealthManager()
	{
		
	// A full bar is an mHealth of 1000, so 500 gives an x scale of 0.5.
	health = StaticVariables.mHealth/1000f;
			transform.localScale = new Vector3(health,.1f,.1f);
		
	}
}
