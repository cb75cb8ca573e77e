/*
 * Drives the boot and farm scenes through the Engine driver from Play: each test seeds
 * PlayerPrefs, loads a scene, advances frames or seconds, then checks saved prefs, scene names,
 * static flags and objects. Engine.Run time adds up within a test, so checks made before and after
 * a point in time pin down when each change must happen.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void FirstBootSavesTheDefaultsTriesSignInAndLoadsTheFarm()
	{
		Engine.LoadLevel("Boot");
		Engine.Frame();
		// One frame into a first boot, ScreenSet2 already reads 2 and sign-in has been logged
		// once.
		Assert.Equal(2, PlayerPrefs.GetInt("ScreenSet2"));
		Assert.Equal(1, Logged("Google Play: signed in"));
		Assert.Equal(1, PlayerPrefs.GetFloat("volume"));
		Assert.Equal((1080, 1920), (PlayerPrefs.GetInt("width"), PlayerPrefs.GetInt("height")));
		Assert.Equal((1, 1, 1, 1, 2), (PlayerPrefs.GetInt("bgm"), PlayerPrefs.GetInt("currentLevel"), PlayerPrefs.GetInt("goatUnlocked"), PlayerPrefs.GetInt("TotalUnlocked"), PlayerPrefs.GetInt("offerCounter")));
		Assert.Equal("Mr Goat", PlayerPrefs.GetString("lastname"));
		Assert.Equal(1.153817f, PlayerPrefs.GetFloat("bouncy"));
		Assert.True(ScreenCalibrate.PCMode);
		// After 0.9 s, ScreenSet2 and connected are unchanged; 0.4 s more (1.3 s in all) gives 3
		// and 1 while Boot is still loaded. The switch must therefore fall between those two
		// times.
		Engine.Run(0.9f);
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("ScreenSet2"), PlayerPrefs.GetInt("connected")));
		Engine.Run(0.4f);
		Assert.Equal((3, 1), (PlayerPrefs.GetInt("ScreenSet2"), PlayerPrefs.GetInt("connected")));
		Assert.Equal("Boot", Engine.SceneName);
		// A further 0.6 s (1.9 s in all) must reach the farm scene.
		Engine.Run(0.6f);
		Assert.Equal("Scene - Farm", Engine.SceneName);
		// BGM must survive the scene change, and MainScript.bgm and Options.bgm must hold that
		// same object.
		Assert.True(Find("BGM") != null && MainScript.bgm == Find("BGM") && Options.bgm == Find("BGM"));
	}

	[Fact]
	public void LaterBootTakesTheSavedVolumeHalvesTheSizeAndReconnects()
	{
		// With ScreenSet2 already 3, the saved volume and lastname must be kept, not reset. With
		// Res 1, the saved 1080x1920 must come out as 540x960.
		PlayerPrefs.SetInt("ScreenSet2", 3);
		PlayerPrefs.SetFloat("volume", 0.4f);
		PlayerPrefs.SetInt("connected", 1);
		PlayerPrefs.SetInt("currentLevel", 4);
		PlayerPrefs.SetString("lastname", "Pig");
		PlayerPrefs.SetInt("Res", 1);
		PlayerPrefs.SetInt("width", 1080);
		PlayerPrefs.SetInt("height", 1920);
		Engine.LoadLevel("Boot");
		Engine.Frame();
		Assert.Equal(0.4f, AudioListener.volume);
		Assert.Equal((540, 960), (Screen.width, Screen.height));
		Assert.Equal(1, Logged("Google Play: signed in"));
		Assert.Equal("Pig", PlayerPrefs.GetString("lastname"));
		Engine.Run(0.6f);
		Assert.Equal("Scene - Farm", Engine.SceneName);
	}

	[Fact]
	public void IosBootStartsGameCenterAndSkipsGoogle()
	{
		Engine.LoadLevel("Boot");
		// The flag is set right after loading, before any time passes, so Game Center must start
		// in place of Google Play.
		Find("Screen Calibrate PC").GetComponent<ScreenCalibrate>().iosMode2 = true;
		Engine.Run(0.6f);
		Assert.True(ScreenCalibrate.iosMode);
		Assert.True(Logged("Game Center: started") > 0);
		Assert.Equal(0, Logged("Google Play"));
		Assert.Equal("Scene - Farm", Engine.SceneName);
	}

	[Fact]
	public void FirstVisitShowsTheTitleUntilTheFirstKeyHidesIt()
	{
		// titleHidden is cleared in setup so the title shows, and start: false leaves the round
		// unstarted.
		Farm(() => TitleHide.titleHidden = false, false);
		Assert.Equal(0, Find("Title").transform.localPosition.y);
		float logoX = Find("Logo").transform.localPosition.x, highest = 0;
		// The peak Goat height over 150 frames is taken, since a single frame could catch it at
		// rest.
		for (int i = 0; i < 150; i++, Engine.Frame())
			highest = System.Math.Max(highest, Find("Goat").transform.localPosition.y);
		Assert.True(highest > 0.1f);
		Assert.NotEqual(logoX, Find("Logo").transform.localPosition.x);
		Assert.NotEqual(0.5f, Find("Tap To Play").transform.localScale.x);
		// The first key must start hiding the title: 0.6 s on, the title components are gone and
		// the goat is fading, but titleHidden is still false.
		Key("space");
		Engine.Run(0.6f);
		Assert.True(Find("Logo").GetComponent<Title>() == null && Find("Tap To Play").GetComponent<Bouncer>() == null);
		Assert.True(Find("Goat").GetComponent<Renderer>().material.color.a < 1);
		Assert.False(TitleHide.titleHidden);
		// 0.5 s later, Logo and Cow are destroyed and the flag is set. Only after that may a key
		// log the message.
		Engine.Run(0.5f);
		Assert.True(Find("Logo") == null && Find("Cow") == null);
		Assert.True(TitleHide.titleHidden);
		Assert.Equal(0, Logged("SendMessage haha"));
		Key("space");
		Assert.Equal(1, Logged("SendMessage haha"));
	}

	[Fact]
	public void LaterVisitRemovesTheTitleAndStartsAfterThreeSeconds()
	{
		var main = Farm(start: false);
		Assert.True(Find("Title") == null);
		// At 2.5 s goer is still 0, and it must turn 1 by 3 s.
		Engine.Run(2.5f);
		Assert.Equal(0, main.goer);
		Engine.Run(0.5f);
		Assert.Equal(1, main.goer);
	}

	[Fact]
	public void ATapStartsTheRoundUnlessItIsOnAnOverlayButton()
	{
		var main = Farm(start: false);
		// A tap at (1.5, 2.1) must not start the round, while (0, -3) must. Once Backdrop is
		// inactive, (5, 5) must start it as well.
		Tap(1.5f, 2.1f);
		Assert.Equal(0, main.goer);
		Tap(0, -3);
		Assert.Equal(1, main.goer);
		Assert.Equal(1, Logged("SendMessage haha has no receiver!"));
		Find("Backdrop").SetActive(false);
		Tap(5, 5);
		Assert.Equal(2, main.goer);
	}

	[Fact]
	public void StartShowsThePromptsBySavedConditions()
	{
		var main = Farm(() =>
		{
			PlayerPrefs.SetInt("goldMedal", 20);
			PlayerPrefs.SetInt("quest", 4);
			PlayerPrefs.SetInt("currentLevel", 5);
			PlayerPrefs.SetInt("TotalUnlocked", 3);
			PlayerPrefs.SetInt("offerCounter", 3);
		}, false);
		// These prefs must show rate and specialOffer, and offerCounter must go from 3 to 4.
		Assert.Equal((true, false, true, false), (main.rate.activeSelf, main.tutorial.activeSelf, main.specialOffer.activeSelf, main.quester.activeSelf));
		Assert.Equal(4, PlayerPrefs.GetInt("offerCounter"));
		// Clearing the medal and quest and lowering currentLevel to 3 must flip all four prompts.
		main = Farm(() =>
		{
			PlayerPrefs.SetInt("goldMedal", 0);
			PlayerPrefs.SetInt("quest", 0);
			PlayerPrefs.SetInt("currentLevel", 3);
		}, false);
		Assert.Equal((false, true, false, true), (main.rate.activeSelf, main.tutorial.activeSelf, main.specialOffer.activeSelf, main.quester.activeSelf));
	}
}
