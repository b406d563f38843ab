/*
 * Checks two shared scripts: DialogButton, through counters that handlers on its two click events
 * increase, and AudioScript, through the sound line each playMusic code reports. Watch must be
 * called after Start, because it looks the button up in the loaded scene and zeroes the shared
 * counters.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class SharedTests
{
	/// <summary>
	/// These counters are shared by the handlers that Watch attaches, so only one watched button
	/// per test run is counted correctly.
	/// </summary>
	static int downs, ups;

	static DialogButton Watch(string name)
	{
		DialogButton button = Get<DialogButton>(name);
		downs = ups = 0;
		button.TouchDown_Click_Event += g => downs++;
		button.TouchUp_Click_Event += g => ups++;
		return button;
	}

	[Fact]
	public void DialogButtonShowsThePressRaisesBothEventsAndFitsTheScreen()
	{
		Start();
		DialogButton button = Watch("Settings");
		button.hasTexture = true;
		button.texture1 = new Sprite("up");
		button.texture2 = new Sprite("down");
		// The button's x position of 6 is scaled by 640/960 and then by 1280/720, giving about
		// 7.11.
		Assert.Equal(6f * 640f / 960f * 1280f / 720f, button.transform.localPosition.x, 3);
		Press("Settings", true);
		Assert.Equal("down", Get<SpriteRenderer>("Settings").sprite.name);
		Assert.Equal(1, downs);
		Press("Settings", false);
		Game.Wait(1f);
		Assert.Equal("up", Get<SpriteRenderer>("Settings").sprite.name);
		Assert.Equal(1, ups);
		// The scale is the same factor applied to 1, about 1.185.
		Assert.Equal(640f / 960f * 1280f / 720f, button.transform.localScale.x, 3);
		Start(android: true);
		Game.Click("Settings");
		Assert.True(Active("sound"));
	}

	[Fact]
	public void DisabledButtonRaisesOnlyTheMouseRelease()
	{
		foreach (bool android in new[] { false, true })
		{
			Start(android: android);
			Watch("Settings").SetDisable(true);
			Game.Click("Settings");
			Assert.Equal(0, downs);
			// A disabled button raises no press, but a mouse click still raises the release, which
			// touch does not.
			Assert.Equal(android ? 0 : 1, ups);
		}
	}

	[Fact]
	public void AudioScriptPlaysOneSoundACodeAndOnlyStopsMusicWhenOff()
	{
		Start();
		AudioScript audio = Get<AudioScript>("HudCamera");
		// Each code maps to the single clip it must report; codes 9 and 10 are not tested.
		Dictionary<int, string> codes = new Dictionary<int, string> { { -1, "bgMusic" }, { 0, "tigerAttackClip" }, { 1, "CrocodileAttackClip" }, { 2, "eatingClip" }, { 3, "LevelCompleteClip" }, { 4, "LevelFailClip" }, { 5, "tigerDeathClip" }, { 6, "smallAttackClip" }, { 7, "runClip" }, { 8, "waterSplashClip" }, { 11, "HowlingClip" }, { 12, "DeerDeathClip" }, { 13, "ElephantClip" }, { 14, "HorseDeathClip" }, { 15, "ZebraDeathClip" } };
		foreach (KeyValuePair<int, string> c in codes)
		{
			Engine.Reports.Clear();
			audio.playMusic(c.Key);
			Assert.Equal(new[] { "sound: " + c.Value }, Engine.Reports);
		}
		// Code -2 leaves the music playing while sound is on, and only stops it once sound is
		// turned off.
		audio.playMusic(-2);
		Assert.True(Get<AudioSource>("HudCamera").isPlaying);
		StaticVariables.soundsEnabled = false;
		Engine.Reports.Clear();
		foreach (int code in codes.Keys) audio.playMusic(code);
		audio.playButtonClickSound();
		Assert.Empty(Engine.Reports);
		audio.playMusic(-2);
		Assert.False(Get<AudioSource>("HudCamera").isPlaying);
	}
}
