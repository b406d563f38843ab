// Stand-in for FlurryAgent, the outside analytics SDK: a plain stand-in that reports the session's
// end as one console line (Engine.Report).
using UnityEngine;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void onEndSession() { Engine.Report("analytics: session ended"); }
}
