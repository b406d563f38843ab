using UnityEngine;

/// <summary>
/// Lengths are authored for a 960x640 screen and scaled to the current one.
/// </summary>
public class Utils
{
	public static float getX (float x)
	{
		return x * Screen.width / 960f;
	}

	public static float getY (float y)
	{
		return y * Screen.height / 640f;
	}
}
