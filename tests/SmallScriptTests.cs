/*
 * Checks the small scene scripts one at a time: music, stats, cameras and edges, share rewards,
 * tips, tap buttons, scrolling, sounds, stands, scenery, the claw and axis following. Each test
 * builds only the objects its script needs and fills the script's fields by hand or by reflection.
 * Engine.Frame or Engine.Run then drives the script, and results are read from components, static
 * fields, PlayerPrefs and log counts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class SmallScriptTests : Play
{
	/// <summary>
	/// The VolumeChange controls the object's own AudioSource; saver is the flag the loading test
	/// turns on.
	/// </summary>
	static GameObject Music(bool saver)
	{
		var music = new GameObject("Music");
		var change = music.AddComponent<VolumeChange>();
		change.haha = music.AddComponent<AudioSource>();
		change.saver = saver;
		return music;
	}

	[Fact]
	public void MusicPlaysByTheSettingAndFades()
	{
		PlayerPrefs.SetInt("ScreenSet2", 3);
		PlayerPrefs.SetInt("bgm", 1);
		var source = Music(false).GetComponent<AudioSource>();
		Engine.Frame();
		Assert.Equal(1, Logged("Music plays music at volume 1"));
		source.gameObject.SendMessage("lower");
		Engine.Run(1);
		// Over one second, lower fades to 0.75 and lower2 fades to 0. normal then brings 0 up to
		// 0.25.
		Assert.Equal(0.75f, source.volume, 3);
		source.gameObject.SendMessage("lower2");
		Engine.Run(1);
		Assert.Equal(0, source.volume);
		source.gameObject.SendMessage("normal");
		Engine.Run(1);
		Assert.Equal(0.25f, source.volume, 3);
		source.volume = 0.5f;
		source.gameObject.SendMessage("normal");
		Engine.Run(1);
		// normal leaves a volume of 0.5 as it is, while normal2 sets 0.25 at once without waiting.
		Assert.Equal(0.5f, source.volume);
		source.gameObject.SendMessage("normal2");
		Assert.Equal(0.25f, source.volume);

		source.volume = 0.05f;
		PlayerPrefs.SetInt("bgm", 0);
		source.gameObject.SendMessage("normal");
		Engine.Run(1);
		Assert.Equal(0.05f, source.volume);
	}

	[Fact]
	public void MusicIsSilentOrOffByTheSetting()
	{
		PlayerPrefs.SetInt("ScreenSet2", 3);
		var silent = Music(false).GetComponent<AudioSource>();
		PlayerPrefs.SetInt("bgm", 0);
		Engine.Frame();
		Assert.Equal(0, silent.volume);
		var optional = Music(false).GetComponent<VolumeChange>();
		// With both option flags set, the VolumeChange removes itself on its first frame.
		optional.option = optional.option2 = true;
		Engine.Frame();
		Assert.True(optional == null);
		PlayerPrefs.SetInt("bgm", 2);
		var off = Music(false);
		Engine.Frame();
		Assert.False(off.activeSelf);
	}

	[Fact]
	public void SaverMusicLivesAcrossLoadsUntilLevelOneFiveOrAStartAfterTwo()
	{
		for (int i = 2; i <= 5; i++)
			Engine.Register("Level " + i, () => { });
		PlayerPrefs.SetInt("ScreenSet2", 3);
		PlayerPrefs.SetInt("bgm", 1);
		var music = Music(true);
		Engine.Frame();
		Engine.LoadLevel("Level 3");
		// A saver survives the load of Level 3 but is gone a frame after Level 5.
		Assert.True(music.activeInHierarchy);
		Engine.LoadLevel("Level 5");
		Engine.Frame();
		Assert.True(music == null);

		music = Music(true);
		Engine.Frame();
		Engine.LoadLevel("Scene - Farm");
		// Loading the farm starts a fade: the volume is below 1 after 0.25 seconds, and the object
		// is destroyed within another second.
		Engine.Run(0.25f);
		Assert.True(music != null && music.GetComponent<AudioSource>().volume < 1);
		Engine.Run(1);
		Assert.True(music == null);

		music = Music(true);
		Engine.Frame();
		Engine.LoadLevel("Level 2");
		// Level 2 sets destroyTrophyMusic. The next saver music then destroys itself on its first
		// frame and clears the flag to 0.
		Assert.Equal(1, PlayerPrefs.GetInt("destroyTrophyMusic"));
		var next = Music(true);
		Engine.Frame();
		Assert.True(next == null);
		Assert.Equal(0, PlayerPrefs.GetInt("destroyTrophyMusic"));
	}

	[Fact]
	public void StatsShowTheSavedFigureAndGo()
	{
		string[] keys = { "bronzeMedal", "silverMedal", "goldMedal", "foodDeath", "rockDeath", "lavaDeath", "pipeDeath", "totalCoins", "totalCakes", "totalbrokenCubes", "totalDepth" };
		// Key i gets 10 + i, so the label with whichOne n shows 9 + n for the first eleven labels.
		for (int i = 0; i < keys.Length; i++)
			PlayerPrefs.SetInt(keys[i], 10 + i);
		var texts = Enumerable.Range(1, 12).Select(i =>
		{
			var label = new GameObject("Stat " + i);
			label.AddComponent<Stats>().whichOne = i;
			return label.AddComponent<TypogenicText>();
		}).ToList();
		Engine.Frame();
		// Two frames run before the labels are read. After them, the first label no longer has its
		// Stats component.
		Engine.Frame();
		for (int i = 0; i < keys.Length; i++)
			Assert.Equal((10 + i).ToString(), texts[i].Text);
		Assert.Equal("33", texts[11].Text);
		Assert.True(texts[0].GetComponent<Stats>() == null);
	}

	[Fact]
	public void TheCameraFitsTheAspectAndAdoptsTheScreenChangeLoader()
	{
		var camera = Make("Camera", null, 1, 2);
		var resizer = camera.AddComponent<CamReszier>();
		resizer.cam = camera.AddComponent<Camera>();
		var loader = Make("Screen Change(Clone)", null, 5, 5);
		Engine.Frame();
		// The first frame sets the size to 3.4 and takes the loader in as a child at the camera's
		// x and y, scaled by 3.4 / 3.18, about 1.069.
		Assert.Equal(3.4f, resizer.cam.orthographicSize);
		Assert.True(loader.transform.parent == camera.transform);
		Assert.Equal((1f, 2f, 3.4f / 3.18f), (loader.transform.position.x, loader.transform.position.y, loader.transform.localScale.x));
		Engine.Frame();
		Assert.Equal(1, Logged("BroadcastMessage leave has no receiver!"));
		Screen.SetResolution(1536, 2048, true);
		camera.SendMessage("OnApplicationResume");
		// A portrait 1536 × 2048 screen gives a size of 4.1 after OnApplicationResume.
		Assert.Equal(4.1f, resizer.cam.orthographicSize, 3);
		Screen.SetResolution(2048, 1536, true);
		var changed = Make("Other Camera").AddComponent<Camera>();
		changed.gameObject.AddComponent<ScreenChange>().cam = changed;
		var fixedCamera = Make("Fixed Camera").AddComponent<Camera>();
		var fixedResizer = fixedCamera.gameObject.AddComponent<CamReszier>();
		(fixedResizer.cam, fixedResizer.dontDoResize) = (fixedCamera, true);
		Engine.Frame();
		// On the landscape screen the ScreenChange camera takes 4.1, while dontDoResize keeps the
		// other camera at 5.
		Assert.Equal((4.1f, 5f), (changed.orthographicSize, fixedCamera.orthographicSize), new Close());
	}

	[Fact]
	public void EdgesTakeTheScreenBoundsOfTheUICamera()
	{
		var ui = Make("UI", null, 1, 2).AddComponent<Camera>();
		ui.orthographicSize = 3.4f;
		var edges = Enumerable.Range(1, 4).Select(i =>
		{
			var edge = Make("Edge " + i, null, 7, 7).AddComponent<BoundsScript>();
			edge.whichOne = i;
			edge.UICam = ui;
			return edge.transform;
		}).ToList();
		Engine.Run(0.05f);
		// The UI camera sits at (1, 2) with size 3.4, so the top is 2 + 3.4 = 5.4 and the bottom
		// is 2 - 3.4 = -1.4. Left and right lie 1.9125 = 3.4 × 0.5625 either side of x 1.
		Assert.Equal((-0.9125f, 2.9125f), (BoundsScript.boundsLeft, BoundsScript.boundsRight), new Close());
		Assert.Equal((5.4f, -1.4f), (BoundsScript.boundsTop, BoundsScript.boundsBottom), new Close());
		// Edge 1 moves only its x to the left bound, and edge 3 only its y to the top bound; the
		// other axis keeps 7.
		Assert.Equal((-0.9125f, 7f, 7f, 5.4f), (edges[0].position.x, edges[0].position.y, edges[2].position.x, edges[2].position.y));
	}

	[Fact]
	public void TheShareBonusUnlocksOnAFirstRunOrThreeHoursAfterTheSavedTime()
	{
		// Writes a start time the given hours back as a DateTime.ToBinary string, or nothing for
		// 0. It then adds TimeRewards, runs a frame, returns SpecialShare and clears it for the
		// next call.
		int Reward(double hoursAgo)
		{
			if (hoursAgo > 0)
				PlayerPrefs.SetString("Original Time", DateTime.Now.AddHours(-hoursAgo).ToBinary().ToString());
			Make("Rewards").AddComponent<TimeRewards>();
			Engine.Frame();
			int unlocked = PlayerPrefs.GetInt("SpecialShare");
			PlayerPrefs.SetInt("SpecialShare", 0);
			return unlocked;
		}
		// No saved time unlocks, two hours back does not, and four hours back does.
		Assert.Equal((1, 0, 1), (Reward(0), Reward(2), Reward(4)));
		var locked = Make("Share Locked");
		locked.AddComponent<SpecialShare>();
		// With SpecialShare at 0, the share object destroys itself on its first frame. With it at
		// 1, new ones stay until one of the four share calls removes them.
		Engine.Frame();
		PlayerPrefs.SetInt("SpecialShare", 1);
		var shares = new[] { "PostScreenshot", "ShareScreenshot", "PostScreenshot2", "ShareScreenshot2" }.Select(call =>
		{
			var share = Make("Share");
			share.AddComponent<SpecialShare>();
			return (share, call);
		}).ToList();
		Engine.Frame();
		Assert.True(locked == null && shares.All(s => s.share != null));
		shares.ForEach(s => s.share.SendMessage(s.call));
		Engine.Frame();
		Assert.True(shares.All(s => s.share == null));
	}

	[Fact]
	public void ExactlyOneTipOfNineShows()
	{
		var tips = Make("Tips").AddComponent<Tips>();
		var all = Enumerable.Range(1, 9).Select(i => Make("Tip " + i)).ToList();
		all.ForEach(tip => tip.SetActive(false));
		for (int i = 0; i < 9; i++)
			typeof(Tips).GetField("tip" + (i + 1)).SetValue(tips, all[i]);
		Engine.Frame();
		Assert.Single(all, tip => tip.activeSelf);
		// One frame shows exactly one of the tips filled in by reflection and sets the static
		// readyAgain.
		Assert.True(Tips.readyAgain);
	}

	[Fact]
	public void TapButtonsStayOnlyForTheirPlayStyle()
	{
		GameObject Buttons(int whichOne)
		{
			var buttons = Make("Tap Buttons");
			buttons.AddComponent<TapToMove>().whichOne = whichOne;
			return buttons;
		}
		PlayerPrefs.SetInt("PlayStyle", 1);
		// whichOne 0 stays only under PlayStyle 1 and whichOne 1 only under PlayStyle 2; the other
		// destroys itself on the first frame.
		var (one, two) = (Buttons(0), Buttons(1));
		Engine.Frame();
		Assert.True(one != null && two == null);
		PlayerPrefs.SetInt("PlayStyle", 2);
		(one, two) = (Buttons(0), Buttons(1));
		Engine.Frame();
		Assert.True(one == null && two != null);
	}

	[Fact]
	public void TexturesScrollAcrossOrDiagonally()
	{
		Material Scroller(bool across)
		{
			var scroller = Make("Scroller");
			scroller.AddComponent<TextureScroll>().whichOne = across;
			return scroller.AddComponent<Renderer>().material;
		}
		var (across, diagonal) = (Scroller(true), Scroller(false));
		Engine.Run(1);
		// After one second both offsets have moved 0.5: across only on x, diagonal on x and y.
		Assert.Equal((0.5f, 0f), (across.GetTextureOffset("_MainTex").x, across.GetTextureOffset("_MainTex").y), new Close());
		Assert.Equal((0.5f, 0.5f), (diagonal.GetTextureOffset("_MainTex").x, diagonal.GetTextureOffset("_MainTex").y), new Close());
	}

	class Close : System.Collections.Generic.IEqualityComparer<(float, float)>
	{
		public bool Equals((float, float) a, (float, float) b) => Math.Abs(a.Item1 - b.Item1) < 1e-3 && Math.Abs(a.Item2 - b.Item2) < 1e-3;
		/// <summary>
		/// A constant hash sends every comparison on to Equals, which compares both items with a
		/// tolerance of 0.001. Values within that tolerance must never get different hashes.
		/// </summary>
		public int GetHashCode((float, float) a) => 0;
	}

	[Fact]
	public void SoundPlaysOneOfFiveClipsAgainAndAgain()
	{
		var player = Make("Player").AddComponent<Sound>();
		player.myAudio = player.gameObject.AddComponent<AudioSource>();
		for (int i = 1; i <= 5; i++)
			typeof(Sound).GetField("sound" + i).SetValue(player, new AudioClip { name = "clip" + i });
		Engine.Run(10);
		int plays = Logged("Player plays clip");
		// Only a range of plays over 10 seconds is checked. Every play must be one of the five
		// clips, and each clip must come up at least once.
		Assert.InRange(plays, 8, 100);
		Assert.Equal(plays, Engine.Log.Count(line => line.StartsWith("Player plays")));
		Assert.Equal(5, Enumerable.Range(1, 5).Count(i => Logged("clip" + i) > 0));
	}

	[Fact]
	public void StandsTurnGoldenOrSilverInEverySlot()
	{
		var stand = Make("Stand").AddComponent<StandGolden>();
		var renderer = stand.gameObject.AddComponent<Renderer>();
		renderer.materials = new[] { new Material(), new Material(), new Material() };
		(stand.newMaterial, stand.newMaterial2) = (new Material { name = "gold" }, new Material { name = "silver" });
		stand.SendMessage("golden");
		Assert.All(renderer.materials, m => Assert.Equal("gold", m.name));
		stand.SendMessage("silver");
		Assert.All(renderer.materials, m => Assert.Equal("silver", m.name));
	}

	[Fact]
	public void SceneryTurnsOffBelowTenWhileMovingOrOutOfSight()
	{
		var chara = Make("CHARA", null, 0, -9);
		MainScript.charaTransform = chara.transform;
		var (scenery, kept) = (Make("Scenery"), Make("Kept Scenery"));
		scenery.AddComponent<TurnOffEnvironment>();
		kept.AddComponent<TurnOffEnvironment>();
		Engine.Frame();
		Assert.True(scenery.activeSelf);
		chara.transform.position = new Vector3(0, -10, 0);
		MainScript.noMoreMovement = true;
		Engine.Frame();
		// At y -10 the scenery stays on while noMoreMovement is set and turns off once it is
		// cleared; at y -9 it stays on.
		Assert.True(scenery.activeSelf);
		MainScript.noMoreMovement = false;
		Engine.Frame();
		Assert.False(scenery.activeSelf || kept.activeSelf);

		Make("Camera", null, 0, 0, -10).AddComponent<Camera>();
		var seen = Make("Seen");
		seen.AddComponent<Renderer>();
		seen.AddComponent<TurnOffIfDisappear>();
		Engine.Frame();
		Assert.True(seen.activeSelf);
		seen.transform.position = new Vector3(0, 20, 0);
		Engine.Frame();
		Assert.False(seen.activeSelf);

		var checker = Make("Checker");
		checker.SetActive(false);
		var checks = checker.AddComponent<CheckerForOffObjects>();
		checks.amount = 2;
		checks.objectsList = Enumerable.Range(1, 3).Select(i => Make("Off " + i)).ToList();
		checks.objectsList.ForEach(o => o.SetActive(false));
		// Activating the checker switches on the first amount entries of its list, 2 of the 3
		// here.
		checker.SetActive(true);
		Assert.Equal(new[] { true, true, false }, checks.objectsList.Select(o => o.activeSelf));
	}

	[Fact]
	public void TheClawKeepsTheLastBallItTouchesButNeverGlassBoxNineOrTen()
	{
		var claw = Box(Make("Claw"), 1, 1, 1, true);
		claw.AddComponent<Rigidbody>();
		claw.AddComponent<Claw>();
		foreach (var (name, x) in new[] { ("Ball", 0f), ("Glass Box 9", 5f), ("Glass Box 10", 10f), ("Other Ball", 15f) })
			Box(Make(name, null, x), 0.5f, 0.5f, 0.5f);
		// Glass Box 9 and 10 never replace the held ball, so Ball stays until Other Ball is
		// touched at x 15.
		foreach (var (x, kept) in new[] { (0f, "Ball"), (5f, "Ball"), (10f, "Ball"), (15f, "Other Ball") })
		{
			claw.transform.position = new Vector3(x, 0, 0);
			Engine.Run(0.05f);
			Assert.Equal(kept, Options.selectedBall.name);
		}
	}

	[Fact]
	public void FollowAxisCopiesXOrZUnlessSliding()
	{
		var follower = Make("Follower", null, 1, 2, 3).transform;
		FollowAxis Follow(int whichOne)
		{
			var mover = Make("Mover " + whichOne).AddComponent<FollowAxis>();
			(mover.whichOne, mover.follower, mover.myTransform) = (whichOne, follower, mover.transform);
			return mover;
		}
		var (alongX, alongZ) = (Follow(0), Follow(1));
		Engine.Frame();
		// whichOne 0 copies only the follower's x and whichOne 1 only its z, leaving the other
		// axes at 0. While Options.sliding is set, both keep their last value.
		Assert.Equal((1f, 0f, 0f, 0f, 0f, 3f), (alongX.transform.position.x, alongX.transform.position.y, alongX.transform.position.z, alongZ.transform.position.x, alongZ.transform.position.y, alongZ.transform.position.z));
		Options.sliding = true;
		follower.position = new Vector3(4, 5, 6);
		Engine.Frame();
		Assert.Equal((1f, 3f), (alongX.transform.position.x, alongZ.transform.position.z));
	}
}
