// Stand-in for SmoothFollowCSharp, the outside camera script: a small working replacement that
// keeps its camera behind and above its target at distance and height.
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;
	public float distance = 6.78f;
	public float height = 1.5f;

	void LateUpdate()
	{
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.eulerAngles = new Vector3(0f, target.eulerAngles.y, 0f);
	}
}
