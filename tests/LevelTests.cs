/*
 * Checks a level's whole flow from its intro to a win or a fail, along with the HUD, the pause and
 * game-over menus, the camera buttons and the joystick. Tests call Start with a scene when they
 * need the 3.2 second intro itself, or else Level, which waits past the intro and closes the
 * objective with OK. Results are read from Engine.Reports, PlayerPrefs counters, Time.timeScale
 * and the active state of named objects. Engine.Reports.Clear is called wherever a check must see
 * only the lines that one step produced.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	[Fact]
	public void IntroKeepsGameplayHudAndFollowOffUntilGuion()
	{
		Start("Level1");
		// During the intro the level script, the GUI and the follow camera are all off; after 3.2
		// seconds all three are on.
		Assert.False(Get<MainScript>("MainScript").enabled || Active("GUIPart") || Get<SmoothFollowCSharp>("MainCamera").enabled);
		Game.Wait(3.2f);
		Assert.True(Get<MainScript>("MainScript").enabled && Active("GUIPart") && Get<SmoothFollowCSharp>("MainCamera").enabled);
		Assert.False(Get<SmoothLookAt>("MainCamera").enabled);
	}

	[Fact]
	public void LevelStartResetsStatePlaysMusicAndAlternatesInterstitials()
	{
		// These are the interstitial screens expected for four loads in a row, so the screen
		// chosen changes from load to load.
		string[] screens = { "GamePlay", "MainMenu", "GamePlay", "GamePlay1" };
		Start();
		for (int i = 0; i < screens.Length; i++)
		{
			// Values are spoiled on purpose before each load so that the asserts prove the level
			// start resets them.
			StaticVariables.mHealth = 5f;
			StaticVariables.NoofAnimalsDied = 3;
			Engine.Reports.Clear();
			Game.Load("Level1");
			Game.Wait(3.2f);
			Assert.Equal(1000f, StaticVariables.mHealth);
			Assert.Equal(0, StaticVariables.NoofAnimalsDied);
			Assert.True(Said("sound: bgMusic") && Said("ad: interstitial " + screens[i] + " pictureZone"));
		}
		// Ads counts one for each of the four loads, while Adsss ends at 2.
		Assert.Equal(4, PlayerPrefs.GetInt("Ads"));
		Assert.Equal(2, PlayerPrefs.GetInt("Adsss"));
	}

	[Fact]
	public void ObjectiveOkShowsControlsAndPause()
	{
		Level(1);
		Assert.False(Active("Objective"));
		Assert.True(Active("Controls") && Active("PauseButton"));
	}

	[Fact]
	public void HudHidesWhileADialogTheAttackOrSkipIsUp()
	{
		Start("Level1");
		Game.Wait(3.2f);
		// While the objective dialog is up, the controls, attack button, bars and pause button are
		// all hidden, and OK brings them back.
		Assert.False(Active("Controls") || Active("AttackButton") || Active("Bars") || Active("PauseButton"));
		Game.Click("OK");
		Assert.True(Active("Controls") && Active("AttackButton") && Active("Bars") && Active("PauseButton"));
		MovePlayer(0f, -60f);
		Game.Click("AttackButton");
		// The attack hides the same HUD, and it comes back once the 4.5 second attack has ended.
		Assert.False(Active("Controls") || Active("AttackButton") || Active("Bars") || Active("PauseButton"));
		Game.Wait(4.5f);
		Assert.True(Active("Controls") && Active("AttackButton") && Active("Bars") && Active("PauseButton"));
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsAndHoldsUnderOverlays()
	{
		Start("Level1");
		Game.Wait(4f);
		MainScript level = Get<MainScript>("MainScript");
		// At 4 seconds, with the objective still open, the timer has not yet started down from
		// 120.
		Assert.Equal(120f, level.TargetTime);
		Game.Click("OK");
		Game.Wait(1f);
		Assert.Equal("01:58", Get<TextMesh>("TimeText").text);
		Assert.Equal("0", Get<TextMesh>("NoDeerDied").text);
		level.TargetTime = 125.7f;
		Frame();
		// 125.7 seconds is shown as 02:05, as whole minutes and seconds with the fraction dropped.
		Assert.Equal("02:05", Get<TextMesh>("TimeText").text);
		Game.Click("PauseButton");
		Game.Wait(1f);
		// A full second while paused leaves the display unchanged.
		Assert.Equal("02:05", Get<TextMesh>("TimeText").text);
	}

	[Fact]
	public void KillingTheTargetInTimeWinsAndUnlocksTheNextLevel()
	{
		Start();
		PlayerPrefs.SetInt("SelectedLevel", 1);
		Game.Load("Level1");
		Game.Wait(3.2f);
		Game.Click("OK");
		Game.Click("AttackButton");
		Game.Wait(5f);
		Assert.True(Active("ObjSuccess"));
		// Winning with SelectedLevel 1 unlocks level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.True(Said("sound: LevelSuccess"));
	}

	[Fact]
	public void UnlockingStopsAtLevelNineAndNeverLowers()
	{
		// Each pair is the selected level and the unlocked count: at level 9 the count stays 9,
		// and winning level 2 with 5 already unlocked leaves 5 in place.
		foreach (int[] c in new[] { new[] { 9, 9 }, new[] { 2, 5 } })
		{
			Start();
			PlayerPrefs.SetInt("SelectedLevel", c[0]);
			PlayerPrefs.SetInt("UnlockedLevels", c[1]);
			Game.Load("Level1");
			Game.Wait(3.2f);
			// Setting the kill count directly is enough for the win to be taken on the next frame.
			StaticVariables.NoofAnimalsDied = 1;
			Frame();
			Assert.Equal(c[1], PlayerPrefs.GetInt("UnlockedLevels"));
		}
	}

	[Fact]
	public void TimeOutOrNoHealthFails()
	{
		Level(1);
		Get<MainScript>("MainScript").TargetTime = 0.5f;
		Game.Wait(4.5f);
		Assert.True(Active("ObjFail") && Said("sound: LevelFail") && Said("sound: LevelFailClip"));
		// A failed level stops time.
		Assert.Equal(0f, Time.timeScale);
		Level(1);
		StaticVariables.mHealth = 0f;
		Frame();
		Assert.True(O("Player").animation.IsPlaying("die") && Said("sound: tigerDeathClip"));
		Game.Wait(3.5f);
		Assert.True(Active("ObjFail"));
		Assert.Equal(0f, Time.timeScale);
		// A death by health gives exactly one LevelFail report, even after the 3.5 second wait.
		Assert.Single(Engine.Reports, r => r == "sound: LevelFail");
	}

	[Fact]
	public void PauseStopsTimeAndShowsTheDialogAndAnInterstitial()
	{
		Level(1);
		Engine.Reports.Clear();
		Game.Click("PauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("PauseObject") && Said("ad: interstitial MainMenu pictureZone"));
		// Ads is 2 here: one for the level load and one for the pause.
		Assert.Equal(2, PlayerPrefs.GetInt("Ads"));
	}

	[Fact]
	public void PauseMenuResumesRestartsAndLeaves()
	{
		Level(1);
		Game.Click("PauseButton");
		Game.Click("resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("PauseObject"));
		Game.Click("PauseButton");
		Game.Click("restart");
		// Restart reloads Level1, so its scene line is reported a second time.
		Assert.Equal(2, Engine.Reports.Count(r => r == "scene: Level1"));
		Game.Wait(3.2f);
		Game.Click("OK");
		StaticVariables.score = 7;
		Game.Click("PauseButton");
		Engine.Reports.Clear();
		Game.Click("MainMenu");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.True(Said("ad: interstitial MainMenu pictureZone"));
		// Leaving for the main menu resets the score that was set to 7.
		Assert.Equal(0, StaticVariables.score);
	}

	[Fact]
	public void GameOverMenuRestartsOrLeavesWithTheAdFlag()
	{
		Level(1);
		StaticVariables.mHealth = 0f;
		Game.Wait(3.5f);
		Game.Click("restart");
		Assert.Equal(2, Engine.Reports.Count(r => r == "scene: Level1"));
		// Restarting from game over puts time back to full speed after the fail stopped it.
		Assert.Equal(1f, Time.timeScale);
		Game.Wait(3.2f);
		Game.Click("OK");
		StaticVariables.mHealth = 0f;
		Game.Wait(3.5f);
		Engine.Reports.Clear();
		Game.Click("MainMenu");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.True(Said("ad: interstitial MainMenu pictureZone"));
	}

	[Fact]
	public void CameraButtonsToggleTheViewAndTurnThePivot()
	{
		Level(1);
		SmoothFollowCSharp follow = Get<SmoothFollowCSharp>("MainCamera");
		Game.Click("CameraButton");
		// The camera button switches between a close view of distance 0.7 and height 0.2 and the
		// normal view of 6.78 and 1.5.
		Assert.Equal(new[] { 0.7f, 0.2f }, new[] { follow.distance, follow.height });
		Game.Click("CameraButton");
		Assert.Equal(new[] { 6.78f, 1.5f }, new[] { follow.distance, follow.height });
		Game.Click("CameraRotate");
		// The rotate button turns the pivot to 90 degrees about y.
		Assert.Equal(90f, O("pivot").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void PreyLevelAttackSlowsTimeOnTheSideCameraUntilTheClipOrSkip()
	{
		Level(1);
		MovePlayer(0f, -60f);
		Game.Click("AttackButton");
		// On a prey level the attack runs at half speed on the side camera.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Active("SideCamera") && !Active("MainCamera") && O("Player").animation.IsPlaying("attack"));
		Game.Wait(4.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(!Active("SideCamera") && Active("MainCamera"));
		Game.Key("space");
		// A second attack shows the Skip button, and Skip restores full speed, the main camera and
		// the idle clip at once.
		Assert.True(Active("SideCamera") && Active("Skip"));
		Game.Click("Skip");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(!Active("SideCamera") && Active("MainCamera") && O("Player").animation.IsPlaying("idle"));
	}

	[Fact]
	public void PredatorLevelAttackPlaysTheClawClipAndSound()
	{
		Level(2);
		Game.Click("AttackButton");
		// Predator levels use the claw clip instead of the prey attack clip.
		Assert.True(O("Player").animation.IsPlaying("attackNail") && Said("sound: smallAttackClip"));
		Level(9);
		Game.Key("space");
		Assert.True(O("Player").animation.IsPlaying("attackNail"));
	}

	[Fact]
	public void MouseJoystickTurnsAndMovesThePlayer()
	{
		Level(1);
		Transform player = O("Player").transform;
		// Holding the stick 40 pixels up for a second moves the player forward by between 0.5 and
		// 1, and the idle clip plays again after release.
		Game.Hold("Joystick", 0f, 40f, 1f);
		Assert.InRange(player.position.z, 0.5f, 1f);
		Assert.True(player.GetComponent<Animation>().IsPlaying("idle"));
		Game.Hold("Joystick", 40f, 0f, 1f);
		// A sideways hold turns the player between 10 and 30 degrees instead of moving it.
		Assert.InRange(player.eulerAngles.y, 10f, 30f);
		Game.Hold("Joystick", 0f, -40f, 1f);
		Assert.True(player.position.z < -5f);
	}

	[Fact]
	public void TouchJoystickMovesThePlayerOnAndroid()
	{
		Level(1, true);
		Game.Hold("Joystick", 0f, 40f, 1f);
		Assert.InRange(O("Player").transform.position.z, 0.3f, 1f);
		Assert.True(O("Player").animation.IsPlaying("idle"));
		// A second finger steers while the first rests on the right side, and goes on when the first lifts.
		Vector3 stick = Game.ScreenPoint(O("Joystick"));
		float z = O("Player").transform.position.z;
		// The first touch rests at the bottom right of the screen, while finger 1 presses the
		// stick and then pushes it 40 pixels up.
		Engine.Pointer(true, new Vector3(Screen.width - 10f, 10f, 0f));
		Engine.Finger(1, true, stick);
		Frame();
		Engine.Finger(1, true, stick + new Vector3(0f, 40f, 0f));
		Game.Wait(0.5f);
		Assert.InRange(O("Player").transform.position.z - z, 0.2f, 0.3f);
		Engine.Pointer(false, Vector3.zero);
		Game.Wait(0.5f);
		// Half a second of steering moves the player 0.2 to 0.3, and after the resting touch
		// lifts, another half second brings the total to about 0.5, so steering goes on at the
		// same rate.
		Assert.InRange(O("Player").transform.position.z - z, 0.45f, 0.55f);
		// Lifting the steering finger while another stays releases the stick.
		Engine.Pointer(true, new Vector3(Screen.width - 10f, 10f, 0f));
		Engine.Finger(1, false, stick);
		Game.Wait(0.5f);
		Assert.True(O("Player").animation.IsPlaying("idle"));
		// No error line may be reported while touches come and go.
		Assert.DoesNotContain(Engine.Reports, line => line.StartsWith("error"));
	}

	[Fact]
	public void HealthBarJoystickInsetAndArrowFollowTheirRules()
	{
		Level(1);
		Rect inset = Get<GUITexture>("Joystick").pixelInset;
		// The inset is expected as -64 scaled by 1280/960, about -85.33, with a height of 128
		// scaled by 720/640, which is 144.
		Assert.Equal(new[] { -64f * 1280f / 960f, 128f * 720f / 640f }, new[] { inset.x, inset.height });
		StaticVariables.mHealth = 500f;
		O("red").SendMessage("HealthManager");
		// Health 500 sets the bar to half scale once the HealthManager message is sent.
		Assert.Equal(0.5f, O("red").transform.localScale.x);
		float turned = O("Arrow").transform.eulerAngles.y;
		Game.Wait(1f);
		// The arrow turns 80 degrees about y in one second.
		Assert.Equal(80f, O("Arrow").transform.eulerAngles.y - turned, 0);
	}
}
