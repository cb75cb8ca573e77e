/*
 * Drives TrophySelect, the character carousel, in a scene built by Carousel. The saved lastname
 * picks the figure the holder snaps to, drags and glides move the holder along x, and taps select
 * a figure or send trophyBack. The trigger sits 6.5 right of the holder, so a holder at x h points
 * at the figure at h + 6.5: -6.5 is Mr Goat, -5.5 is Pig and -4.5 is the question mark.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class CarouselTests : Play
{
	/// <summary>
	/// Static so each test can read the label of the most recent carousel.
	/// </summary>
	static TypogenicText label;

	/// <summary>A carousel as the character scene holds it: figures at x 0, 1 and 2 and a holder whose trigger sits 6.5 right of it.</summary>
	static TrophySelect Carousel(string lastname)
	{
		PlayerPrefs.SetString("lastname", lastname);
		var camera = Make("Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Box(Make("Backdrop", null, 0, 0, 10), 100, 100);
		Box(Make("Back Button", null, -2, -3), 0.5f, 0.5f, 0.5f);
		var figures = Make("Figures");
		foreach (var (name, x) in new[] { ("Mr Goat", 0f), ("Pig", 1f), ("?", 2f) })
			Box(Make(name, figures.transform, x), 0.5f).tag = "Chara Picker";
		var holder = Box(Make("Holder", null, -6.5f), 0.1f, 0.1f, 0.2f, true);
		holder.GetComponent<Collider>().center = new Vector3(6.5f, 0, 0);
		holder.AddComponent<Rigidbody>();
		var select = holder.AddComponent<TrophySelect>();
		select.myTransform = holder.transform;
		select.charaHolder = figures;
		select.font = Make("Label");
		select.fontTransform = select.font.transform;
		label = select.font.AddComponent<TypogenicText>();
		select.myAudio = holder.AddComponent<AudioSource>();
		select.optioner = Make("Options Menu");
		select.button1 = Make("Choose");
		select.button2 = Make("Unlock");
		select.button3 = Make("Unlock PC");
		select.bgmNew = Make("Trophy Music");
		select.bgmNew.SetActive(false);
		Engine.Run(0.5f);
		return select;
	}

	[Fact]
	public void TheCarouselSnapsToTheSavedFigureFollowsADragGlidesAndSelectsByTap()
	{
		var select = Carousel("Pig");
		// The label shows the figure name in capitals, and the Choose button is raised to 3.48.
		Assert.Equal((-5.5f, "PIG", 3.48f), (select.myTransform.position.x, label.Text, select.button1.transform.localPosition.y));
		Assert.True(select.bgmNew.activeSelf);
		Press(-1, 2);
		Move(-1.3f, 2);
		Move(-1.5f, 2);
		Assert.Equal(-5.3f, select.myTransform.position.x, 3);
		Move(-1.5f, 2);
		Assert.Equal(-5.3f, select.myTransform.position.x, 3);
		Move(-1.9f, 2);
		Release();
		// After a release the glide starts at 0.4 and has already lost one frame of
		// Time.deltaTime.
		Assert.Equal(0.4f - Time.deltaTime, select.glide, 3);
		Engine.Run(2);
		Assert.Equal((-4.5f, "?", "?"), (select.myTransform.position.x, label.Text, PlayerPrefs.GetString("lastname")));
		Assert.Equal(3.48f, select.button2.transform.localPosition.y);
		Tap(1, 0);
		Engine.Run(0.6f);
		Assert.Equal((-5.5f, "PIG"), (select.myTransform.position.x, label.Text));
		// Tapping the figure that is already selected sends trophyBack, which has no receiver
		// here. The carousel is then destroyed on the next frame.
		Tap(1, 0);
		Assert.Equal(1, Logged("SendMessage trophyBack has no receiver!"));
		Engine.Frame();
		Assert.True(select == null);
	}

	[Fact]
	public void AnUnsavedNameStartsOnMrGoat()
	{
		var select = Carousel("");
		Assert.Equal((-6.5f, "MR GOAT"), (select.myTransform.position.x, label.Text));
	}

	[Fact]
	public void QuestionMarkFallsBackToMrGoatShowsTheUnlockButtonAndEscapeOrButtonsStopAGlide()
	{
		// In PC mode, tapping the question mark raises Unlock PC to 3.48 and leaves Unlock at 0.
		ScreenCalibrate.PCMode = true;
		var select = Carousel("?");
		Engine.Run(0.2f);
		Assert.Equal((-6.5f, "Mr Goat"), (select.myTransform.position.x, select.selectedOne.name));
		Tap(2, 0);
		Engine.Run(0.6f);
		Assert.Equal((0f, 3.48f), (Find("Unlock").transform.localPosition.y, Find("Unlock PC").transform.localPosition.y));
		select.glide = 0.5f;
		Key("escape");
		Assert.Equal(0, select.glide);
		Box(Make("Screen Change", null, 2, -3), 0.5f, 0.5f, 0.5f);
		float x = select.myTransform.position.x;
		// Drags that start on the back button at x -2 or on the Screen Change box at x 2 must
		// leave the holder, the glide and the raised Unlock PC button as they were.
		foreach (float at in new[] { -2f, 2f })
		{
			Press(at, -3);
			Move(at / 2, -3);
			Move(0, -3);
			Release();
			Engine.Run(0.6f);
			Assert.Equal((x, 0f, 3.48f), (select.myTransform.position.x, select.glide, select.button3.transform.localPosition.y));
		}
		// The three messages together must give four matching log lines across the four texts
		// counted below.
		foreach (var message in new[] { "xpCheck", "statusTime", "recheckTrophy" })
			select.SendMessage(message);
		Engine.Run(0.1f);
		Assert.Equal(4, Logged("BroadcastMessage xpBar") + Logged("recheckStatus") + Logged("recheck has") + Logged("SendMessage turnOn2"));
	}
}
