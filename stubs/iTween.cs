// Stand-in for iTween, the outside tweening script: a small working replacement with the calls
// that the game makes. The transform reaches its target over the time (or over the distance divided
// by the speed), eased as named, after the delay, looping where asked; a new tween of one kind on
// an object replaces the one running.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutElastic }

	enum Kind { Move, Scale, Rotate, Look }

	Kind kind;
	Vector3 from, to;
	float time, delay, elapsed;
	bool elastic, loop;

	/// <summary>
	/// Name and value pairs; names match ignoring case.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, target.transform.position, (Vector3)args["position"], args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 s = target.transform.localScale;
		Launch(target, Kind.Scale, s, new Vector3(Number(args, "x", s.x), Number(args, "y", s.y), Number(args, "z", s.z)), args);
	}

	/// <summary>
	/// The amounts are whole turns.
	/// </summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Vector3 e = target.transform.eulerAngles;
		Launch(target, Kind.Rotate, e, e + new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f)) * 360f, args);
	}

	public static void LookTo(GameObject target, Vector3 looktarget, float time)
	{
		Vector3 e = target.transform.eulerAngles, d = looktarget - target.transform.position;
		float yaw = Degrees(Math.Atan2(d.x, d.z)), pitch = -Degrees(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)));
		Launch(target, Kind.Look, e, new Vector3(e.x + Turn(e.x, pitch), e.y + Turn(e.y, yaw), e.z + Turn(e.z, 0f)), Hash("time", time));
	}

	static float Degrees(double radians) { return (float)(radians * 180.0 / Math.PI); }

	static float Turn(float from, float to) { return ((to - from) % 360f + 540f) % 360f - 180f; }

	static float Number(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	static void Launch(GameObject target, Kind kind, Vector3 from, Vector3 to, Hashtable args)
	{
		iTween tween = Array.Find(target.GetComponents<iTween>(), t => t.kind == kind) ?? target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.elapsed = 0f;
		tween.delay = Number(args, "delay", 0f);
		tween.time = args.ContainsKey("speed") ? Vector3.Distance(from, to) / Number(args, "speed", 1f) : Number(args, "time", 1f);
		tween.elastic = "easeOutElastic".Equals(Convert.ToString(args["easetype"]));
		tween.loop = "loop".Equals(Convert.ToString(args["looptype"]));
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = time <= 0f ? 1f : Math.Max(0f, Math.Min(1f, (elapsed - delay) / time));
		float eased = elastic && p < 1f ? (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * 2 * Math.PI / 0.3) + 1) : p;
		Vector3 v = from + (to - from) * eased;
		if (kind == Kind.Move) transform.position = v;
		else if (kind == Kind.Scale) transform.localScale = v;
		else transform.eulerAngles = v;
		if (p < 1f) return;
		if (loop) elapsed = delay;
		else Destroy(this);
	}
}
