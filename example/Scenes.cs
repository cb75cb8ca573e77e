using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: the two scenes the scripts expect, built as the engine would load them.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Registration order gives the level index used by loads and passed to OnLevelWasLoaded:
		// Boot is 0 and Scene - Farm is 1; a repeated name would add a second entry that the
		// lookup by name never reaches.
		Engine.Register("Boot", Boot);
		Engine.Register("Scene - Farm", Farm);
	}

	public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var made = new GameObject(name);
		// The parent is set before the position so that x, y and z end up relative to the parent:
		// setting parent keeps the world position, and the local position written next replaces
		// it. With the camera at world (0, -1, -10), a child made at (0, 0, 15) ends at world (0,
		// -1, 5).
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	public static GameObject Box(GameObject owner, float width = 1, float height = 1, float depth = 1, bool trigger = false)
	{
		var box = owner.AddComponent<Collider>();
		box.size = new Vector3(width, height, depth);
		box.isTrigger = trigger;
		// Returns the owner rather than the collider so calls can chain, as in
		// Box(Make(...)).AddComponent<...>() or assigning the result straight to a GameObject
		// field.
		return owner;
	}

	static GameObject Hidden(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		var made = Make(name, parent, x, y, z);
		// Deactivated right after creation, so its scripts get no OnEnable or Start until
		// something activates it; Make itself always leaves objects active.
		made.SetActive(false);
		return made;
	}

	/// <summary>
	/// Makes count inactive root objects that all share one name; for count 5 the array holds five
	/// separate transforms, and a count of zero gives an empty array.
	/// </summary>
	static Transform[] Pool(string name, int count) => Enumerable.Range(0, count).Select(i => Hidden(name, null).transform).ToArray();

	/// <summary>
	/// Scene 0: two ScreenCalibrates (the desktop one publishes PCMode) and the music.
	/// </summary>
	public static void Boot()
	{
		var bgm = Make("BGM");
		// The VolumeChange's haha field gets the AudioSource on the same BGM object.
		bgm.AddComponent<VolumeChange>().haha = bgm.AddComponent<AudioSource>();
		var desktop = Make("Screen Calibrate PC").AddComponent<ScreenCalibrate>();
		// Only this ScreenCalibrate gets whichOne 1 and PCMode2; the second one keeps its field
		// defaults, and both share the one BGM object.
		desktop.whichOne = 1;
		desktop.PCMode2 = true;
		desktop.BGM = bgm;
		Make("Screen Calibrate").AddComponent<ScreenCalibrate>().BGM = bgm;
	}

	/// <summary>
	/// Scene 1: the camera with MainScript and its screen furniture, CHARA with its four
	/// neighbour boxes, the title, and a grid of blocks 7 wide and 15 deep below the goat.
	/// </summary>
	public static void Farm()
	{
		// Being inactive, Prefabs keeps every child out of the frame loop, trigger checks,
		// raycasts and GameObject.Find. The children keep their own active flag, so a copy
		// Instantiate makes at the root is active unless its original was hidden itself.
		var prefabs = Hidden("Prefabs", null);
		// The rig stands at (0, -1, -10); the camera sits at its origin, and everything made under
		// the camera is placed relative to that point.
		var rig = Make("Camera Rig", null, 0, -1, -10);
		var camera = Make("Main Camera", rig.transform);
		camera.tag = "MainCamera";
		var resizer = camera.AddComponent<CamReszier>();
		resizer.cam = camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		var main = camera.AddComponent<MainScript>();
		main.time = 0.15f;
		// GetFields with no flags returns public fields, static and instance alike, so every
		// public AudioClip field of MainScript gets a clip named after the field; a static one is
		// set with a null target.
		foreach (var field in typeof(MainScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(field.IsStatic ? null : main, new AudioClip { name = field.Name });

		// World z of the backdrop is -10 + 15 = 5, behind the other camera children, which sit at
		// local z 1 or 2; at 100 by 100 it is far wider than any of them.
		Box(Make("Backdrop", camera.transform, 0, 0, 15), 100, 100);
		main.moveButtons = Make("Move Buttons", camera.transform, 0, -6, 2);
		// The four buttons sit around Center at local (0, 0): Right at x 1, Left at x -1 and Down
		// at y -1, each 0.9 wide so neighbours leave a 0.1 gap. The group itself is at world (0,
		// -7, -8).
		foreach (var (name, x, y) in new[] { ("Center", 0f, 0f), ("Right", 1f, 0f), ("Left", -1f, 0f), ("Down", 0f, -1f) })
			Box(Make(name, main.moveButtons.transform, x, y), 0.9f, 0.9f, 0.1f);
		// Two sets of tap buttons are built at the same spot, told apart only by
		// TapToMove.whichOne 0 and 1.
		for (int style = 0; style < 2; style++)
		{
			var tapButtons = Make("Tap Buttons " + (style + 1), camera.transform, 0, -2.6f, 2);
			tapButtons.AddComponent<TapToMove>().whichOne = style;
			foreach (var (name, x) in new[] { ("TapMoveLeft", -1.2f), ("TapMoveDown", 0f), ("TapMoveRight", 1.2f) })
				Box(Make(name, tapButtons.transform, x), 0.9f, 0.9f, 0.1f);
		}
		// Box returns the GameObject, so .transform here is the Pause object's own transform.
		main.pause = Box(Make("Pause", camera.transform, 1.5f, 3.1f, 2), 0.5f, 0.5f, 0.1f).transform;
		// RATE, Tutorial, Special Offer and Quests Unlocked all start hidden at the same local
		// spot (-1.4, 3.1, 1).
		main.rate = Box(Hidden("RATE", camera.transform, -1.4f, 3.1f, 1), 0.5f, 0.5f, 0.1f);
		main.tutorial = Box(Hidden("Tutorial", camera.transform, -1.4f, 3.1f, 1), 0.5f, 0.5f, 0.1f);
		main.specialOffer = Box(Hidden("Special Offer", camera.transform, -1.4f, 3.1f, 1), 0.5f, 0.5f, 0.1f);
		main.quester = Box(Hidden("Quests Unlocked", camera.transform, -1.4f, 3.1f, 1), 0.5f, 0.5f, 0.1f);
		main.font = Make("Score", camera.transform, 0, 3, 2);
		main.font.AddComponent<TypogenicText>();
		main.coinsText2 = Make("Coins", camera.transform, 1, 3, 2);
		main.coinsText2.AddComponent<TypogenicText>();
		// Five TextMesh labels each for score and coins, made at the world origin with no parent.
		main.score2 = Enumerable.Range(1, 5).Select(i => Make("Score Label " + i).AddComponent<TextMesh>()).ToArray();
		main.coins2 = Enumerable.Range(1, 5).Select(i => Make("Coin Label " + i).AddComponent<TextMesh>()).ToArray();
		main.lifeBarTransform = Make("Food Bar", camera.transform, 0, 2.8f, 2).transform;
		main.questBarTransform = Make("Quest Bar", Make("Quest", camera.transform, 0, 2.6f, 2).transform).transform;
		main.questConfetti = Hidden("Quest Confetti", camera.transform);
		main.easyModeBanner = Hidden("Easy Mode", camera.transform);
		main.easyModeBannerPauseOn = Hidden("Easy Mode Paused", camera.transform);
		main.easyModeBannerPauseOff = Make("Easy Mode Playing", camera.transform);
		main.XPBar = Hidden("XP Bar", camera.transform);
		main.moveButtonShield = Make("Move Button Shield", camera.transform);
		main.backBar = Make("Back Bar", camera.transform);
		main.walls = Make("Walls", camera.transform).transform;
		// The four high-score markers stand at the root at x 4, at y -10, -5, -3 and -8 in field
		// order.
		main.highScorer = Make("High Score", null, 4, -10);
		main.highScorer2 = Make("Half High Score", null, 4, -5);
		main.highScorer3 = Make("Quarter High Score", null, 4, -3);
		main.highScorer4 = Make("Three Quarter High Score", null, 4, -8);
		main.highScoreStuff1 = Make("Quarter Flag", prefabs.transform);
		main.highScoreStuff2 = Make("Half Flag", prefabs.transform);
		main.highScoreStuff3 = Make("Three Quarter Flag", prefabs.transform);
		main.highScoreStuff4 = Make("High Score Flag", prefabs.transform);
		main.glassNew = Pool("Glass", 5);
		main.coinParticleNew = Pool("Coin Particle", 7);
		main.cakeParticleNew = Pool("Cake Particle", 7);
		main.pixelSplashHolder = Make("Pixel Splashes").transform;
		main.pixelSplashFarm = Hidden("Pixel Splash Farm", prefabs.transform);
		main.pixelSplashGraveyard = Hidden("Pixel Splash Graveyard", prefabs.transform);
		main.pixelSplashArctic = Hidden("Pixel Splash Arctic", prefabs.transform);
		main.pixelSplashUrban = Hidden("Pixel Splash Urban", prefabs.transform);
		main.pixelSplashBeach = Hidden("Pixel Splash Beach", prefabs.transform);
		main.pixelSplashForest = Hidden("Pixel Splash Forest", prefabs.transform);

		var chara = Box(Make("CHARA"), 0.9f, 0.9f, 0.9f);
		chara.tag = "Chara";
		chara.AddComponent<Rigidbody>();
		main.goatAudio = chara.AddComponent<AudioSource>();
		Make("CHARA MODEL", chara.transform);
		main.colliderHolder = Make("Collider Holder", chara.transform);
		// Side 1 is +x, 2 is -x, 3 is +y and 4 is -y. As descendants of CHARA these triggers find
		// its Rigidbody when the engine walks up the parents, so they never pair with CHARA's own
		// box, only with other colliders. Box 4, at (0, -1), sits at the centre of grid[3, 0], the
		// block straight below.
		foreach (var (side, x, y) in new[] { (1, 1f, 0f), (2, -1f, 0f), (3, 0f, 1f), (4, 0f, -1f) })
			Box(Make("Neighbour Box " + side, main.colliderHolder.transform, x, y), 0.5f, 0.5f, 0.2f, true).AddComponent<BlockFinder>().whichOne = side;

		// The template cube lives under Prefabs, so only copies of it take part in the scene.
		Make("Cloner").AddComponent<Cloner>().regularCube = Box(Make("Cube", prefabs.transform));
		var hider = Make("Title Hider").AddComponent<TitleHide>();
		// The title hangs at (0, 8, 3), with the logo one unit above its centre and Tap To Play
		// one unit below.
		hider.title = Make("Title", null, 0, 8, 3);
		hider.object1 = Make("Logo", hider.title.transform, 0, 1);
		hider.object1.AddComponent<Title>().myTransform = hider.object1.transform;
		hider.object2 = Make("Tap To Play", hider.title.transform, 0, -1);
		hider.object2.AddComponent<Bouncer>();
		hider.object3 = Animal("Goat", hider.title.transform, -1);
		hider.object4 = Animal("Pig", hider.title.transform, 0);
		hider.object5 = Animal("Cow", hider.title.transform, 1);

		var blocks = Make("Blocks").transform;
		// Column index is x + 3 and row index is -y - 1, so grid[0, 0] is the block at (-3, -1)
		// and grid[6, 14] the one at (3, -15); row 0 is the layer just under CHARA.
		var grid = new GameObject[7, 15];
		for (int y = -1; y >= -15; y--)
			for (int x = -3; x <= 3; x++)
				grid[x + 3, -y - 1] = Box(Make("Block", blocks, x, y));
		// grid[2, 0] is the block at (-1, -1); the coin at grid[3, 1] is (0, -2) and the rock at
		// grid[3, 2] is (0, -3), which also goes on layer 9.
		Cell(grid[2, 0], "Cake", "item");
		Cell(grid[3, 1], "Coin", "item");
		Cell(grid[3, 2], "Rock", "Rock").layer = 9;
		// Water takes over the block at (2, -1) and lava the one at (-2, -1), both in the top row.
		Liquid(grid[5, 0], "Water", false, prefabs.transform);
		Liquid(grid[1, 0], "Lava", true, prefabs.transform);
	}

	static GameObject Animal(string name, Transform parent, float x)
	{
		// The Renderer makes the engine's visibility pass send this object OnBecameVisible and
		// OnBecameInvisible.
		var animal = Make(name, parent, x, 0);
		animal.AddComponent<Renderer>();
		animal.AddComponent<AnimalsTitle>().amount = 0.5f;
		return animal;
	}

	static GameObject Cell(GameObject cell, string name, string tag)
	{
		// Renames and retags an existing grid block in place, keeping its position and box;
		// returns it so the caller can set more, such as the rock's layer.
		cell.name = name;
		cell.tag = tag;
		return cell;
	}

	/// <summary>
	/// A water or lava block on layer 16 with WaterBreak on a child trigger. The trigger sits
	/// behind the neighbour boxes' plane, so only CHARA's own box meets it.
	/// </summary>
	static void Liquid(GameObject block, string name, bool isLava, Transform prefabs)
	{
		// Name and tag both become the liquid's name, Water or Lava.
		Cell(block, name, name);
		block.layer = 16;
		// The trigger is a child 0.35 forward in z, 0.8 by 0.8 and 0.1 deep; with no Rigidbody
		// above it, it only gets trigger messages from contact with a collider that has one.
		var trigger = Box(Make(name + " Trigger", block.transform, 0, 0, 0.35f), 0.8f, 0.8f, 0.1f, true);
		var breaker = trigger.AddComponent<WaterBreak>();
		breaker.isLava = isLava;
		breaker.parentTransform = block.transform;
		breaker.waterBreak = Make(name + " Splash", block.transform).transform;
		// Each liquid gets its own inactive root Burning object, so this scene holds two of them.
		breaker.burning = Hidden("Burning", null).transform;
		breaker.dummy = Make(name + " Dummy", prefabs);
		breaker.audioThing = trigger.AddComponent<AudioSource>();
		breaker.splash1 = new AudioClip { name = "splash1" };
		breaker.splash2 = new AudioClip { name = "splash2" };
		breaker.burnSound = new AudioClip { name = "burn" };
	}
}
