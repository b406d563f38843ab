using UnityEngine;

/// <summary>
/// Holds a Deer reference set in the Inspector; has no behaviour itself.
/// </summary>
public class Attacking : MonoBehaviour
{
	public Transform Deer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
