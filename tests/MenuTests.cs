/*
 * Checks the main menu and the level select scene: music, ad set-up and the ad shown on return
 * from a level, the settings, rate, link and quit buttons, and which level buttons are open. Each
 * test begins with Start, which resets the sound flags, the static values and the ad flags.
 * PlayerPrefs values set afterwards, followed by Game.Load, then decide what the reloaded scene
 * shows.
 */
using System.Linq;
using GssAdSdk;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void StartPlaysMusicInitialisesAdsOnceAndShowsTheSoundSetting()
	{
		Start();
		// The first start asks for the ad config with the app's package id and reports that
		// initialisation is done.
		Assert.True(Said("sound: bgMusic") && Said("ad: request config com.vg.wildlife.africancheetah") && Said("ad: initialised"));
		Assert.True(TenlogixAds.tenlogixAdsSdk_initialized && Said("ad: banner MainMenu") && Said("ad: screen MainMenu"));
		Assert.Equal("VOLUME", Get<SpriteRenderer>("sound").sprite.name);
		StaticVariables.soundsEnabled = false;
		Game.Load("MainMenuScene");
		Assert.Equal("VOLUMEoff", Get<SpriteRenderer>("sound").sprite.name);
		// The second menu load shows the sound-off icon but does not request the ad config again.
		Assert.Single(Engine.Reports, r => r.StartsWith("ad: request"));
	}

	[Fact]
	public void PlayLoadsTheLevelSelect()
	{
		Start();
		Game.Click("play");
		Assert.Equal("CheetahSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonFlipsTheSettingIconAndMusic()
	{
		Start();
		Game.Click("Settings");
		Game.Click("sound");
		Assert.False(StaticVariables.soundsEnabled);
		Assert.Equal("VOLUMEoff", Get<SpriteRenderer>("sound").sprite.name);
		// Turning sound off stops the music on HudCamera, and turning it back on restarts it.
		Assert.False(Get<AudioSource>("HudCamera").isPlaying);
		Game.Click("sound");
		Assert.True(StaticVariables.soundsEnabled);
		Assert.Equal("VOLUME", Get<SpriteRenderer>("sound").sprite.name);
		Assert.True(Get<AudioSource>("HudCamera").isPlaying);
	}

	[Fact]
	public void SettingsShowsAndHidesSoundAndLike()
	{
		Start();
		Assert.False(Active("sound") || Active("FbLike"));
		Game.Click("Settings");
		Assert.True(Active("sound") && Active("FbLike"));
		Game.Click("Settings");
		Assert.False(Active("sound") || Active("FbLike"));
	}

	[Fact]
	public void RateMoreAppsAndLikeOpenTheirUrls()
	{
		Start();
		Game.Click("rateus");
		Game.Click("moreapp");
		Game.Click("Settings");
		Game.Click("FbLike");
		Assert.True(Said("url: https://play.google.com/store/apps/details?id=com.vg.wildlife.africancheetah"));
		Assert.True(Said("url: " + AdNetworkID_Android.MORE_APPS_URL));
		Assert.True(Said("url: https://www.facebook.com/drabedex"));
	}

	[Fact]
	public void EscapeQuitsOnAndroidOnly()
	{
		Start();
		Game.Key("escape");
		// Escape on the desktop leaves the game running and quits only on Android.
		Assert.False(Engine.HasQuit);
		Start(android: true);
		Game.Key("escape");
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void ReturnFromALevelShowsOneAdVideoFirst()
	{
		Start();
		// ChartBoastPart at 1 makes the next menu load show an interstitial and set the flag back
		// to 0.
		PlayerPrefs.SetInt("ChartBoastPart", 1);
		Game.Load("MainMenuScene");
		Assert.True(Said("ad: interstitial MainMenu pictureZone"));
		Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));
		TenlogixAds.unityAdAvailable = true;
		PlayerPrefs.SetInt("ChartBoastPart", 1);
		Engine.Reports.Clear();
		Game.Load("MainMenuScene");
		Game.Load("MainMenuScene");
		// With a video ad available, two loads after setting the flag once give exactly one ad,
		// and it is the video.
		Assert.Single(Engine.Reports, r => r == "ad: video" || r.StartsWith("ad: interstitial"));
		Assert.True(Said("ad: video"));
	}

	[Fact]
	public void QuittingEndsTheAnalyticsSession()
	{
		Start();
		Application.Quit();
		Assert.True(Said("analytics: session ended"));
	}

	[Fact]
	public void RateUsDialogCountsNotNowAndMarksRated()
	{
		Start();
		Game.Click("NotNow");
		// Not Now adds one to rateDialog, hides the dialog and plays the click sound.
		Assert.Equal(1, PlayerPrefs.GetInt("rateDialog"));
		Assert.False(Active("RateUs"));
		Assert.True(Said("sound: btnClickSound"));
		Start();
		// With effects off, Rate still opens the store page and marks the game rated, but the
		// click sound is not played.
		StaticVariables.iseffects = false;
		Game.Click("Rate");
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
		Assert.True(Said("url: https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Assert.False(Active("RateUs"));
		Assert.False(Said("sound: btnClickSound"));
	}

	[Fact]
	public void LevelButtonsFollowUnlockedLevels()
	{
		Start("CheetahSelection");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
		// Only levels up to the unlocked count have an active button; later levels show their Dark
		// cover instead.
		Assert.True(Active("Level1") && !Active("Level2") && !Active("Dark1") && Active("Dark2"));
		PlayerPrefs.SetInt("UnlockedLevels", 3);
		Game.Load("CheetahSelection");
		Assert.True(Active("Level3") && !Active("Level4") && !Active("Dark3") && Active("Dark4"));
	}

	[Fact]
	public void LevelButtonShowsLoadingThenLoadsAnUnlockedLevel()
	{
		Start();
		PlayerPrefs.SetInt("UnlockedLevels", 2);
		Game.Load("CheetahSelection");
		Engine.Reports.Clear();
		Press("Level2", true);
		// Pressing a level button shows the loading sprite and plays the click sound, and the
		// release stores SelectedLevel and loads the level.
		Assert.True(Get<SpriteRenderer>("loading").enabled);
		Assert.True(Said("sound: buttonClick"));
		Press("Level2", false);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void LockedLevelDoesNotLoad()
	{
		Start("CheetahSelection");
		// A locked button that is forced active still neither loads its level nor stores a
		// selection.
		O("Level3").SetActive(true);
		Frame();
		Game.Click("Level3");
		Assert.Equal("CheetahSelection", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedLevel"));
	}

	[Fact]
	public void BackReloadsTheLevelSelectWhereTheModelSpins()
	{
		Start("CheetahSelection");
		Game.Click("Back");
		// Back reloads the level select, so its scene line appears twice.
		Assert.Equal(2, Engine.Reports.Count(r => r == "scene: CheetahSelection"));
		Game.Wait(1f);
		// The model spins 24 degrees about y per second.
		Assert.Equal(24f, O("Cheetah").transform.eulerAngles.y, 0);
	}
}
