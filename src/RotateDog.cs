using UnityEngine;

public class RotateDog : MonoBehaviour {
	bool rotate =false;


	// Use this for initialization
	void Start () {

	
	
	
	}
	
	// Update is called once per frame
	void Update () {
		// 0.8 degrees per frame, so the spin rate follows the frame rate.
		transform.GetChild (0).Rotate (Vector3.up * 0.8f);
	
	
	}
}
