/// <summary>
/// State that outlives a scene: the sound and effects settings, and the running level's health,
/// kills, score and flags. A full health bar is an mHealth of 1000.
/// </summary>
public class StaticVariables
{
	public static bool soundsEnabled = true;
	public static bool iseffects = true;
	public static float mHealth = 1000f;
	public static int NoofAnimalsDied;
	public static int score;
	public static bool TigerAttack;
	public static bool CrocodileHealth;
	public static bool isDeathAppear;
	public static bool isGameOver;
	public static bool game_Pause;
	public static bool isTouchPressed;

	// Each level starts here; the two settings are kept.
	public static void resetValues ()
	{
		mHealth = 1000f;
		NoofAnimalsDied = 0;
		score = 0;
		TigerAttack = false;
		CrocodileHealth = false;
		isDeathAppear = false;
		isGameOver = false;
		game_Pause = false;
		isTouchPressed = false;
	}
}
