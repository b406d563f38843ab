/*
 * Endlessly spins this object around its Y axis at a constant rate using iTween.
 */
using UnityEngine;

public class ArrowMovement : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		iTween.RotateBy(gameObject, iTween.Hash("y", 1, "easetype", "linear", "looptype", "loop", "delay", 0, "speed", 80f));
	}

}
