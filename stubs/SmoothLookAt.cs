// Stand-in for SmoothLookAt, the outside camera script: a small working replacement that turns its
// camera toward its target.
using System;
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		Vector3 d = target.position - transform.position;
		transform.eulerAngles = new Vector3(0f, (float)(Math.Atan2(d.x, d.z) * 180.0 / Math.PI), 0f);
	}
}
