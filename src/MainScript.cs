/*
 * Runs one round of a digging game. Start reads PlayerPrefs to pick the prompts, difficulty and
 * environment and to build the splash pool. Update then runs every frame: it updates the
 * high-score markers, the life and quest bars and the depth score, shakes the camera and model,
 * and turns clicks, tap buttons and arrow keys into moves. Each accepted move clears readyAgain
 * and starts waiter or waiter5; those reopen input after the tween time, or run one queued down
 * move held in recharger. Static fields such as the neighbour blocks, dead, the counters and
 * lifeTimer are shared with other scripts, and Start resets most of them. When lifeTimer runs out,
 * flopDead plays the fall and camPan saves totals and sends the end-of-round messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Must sit on a GameObject that has a Camera and an AudioSource, since Start fetches both with
/// GetComponent and later code uses them without null checks.
/// </summary>
[Serializable]
public class MainScript : MonoBehaviour
{
	/// <summary>
	/// Rebuilt every frame from the mouse position through Camera.main; every raycast in Update
	/// casts along it.
	/// </summary>
	public Ray ray;

	/// <summary>
	/// Shared result of the latest raycast. Each Physics.Raycast call in Update overwrites it, so
	/// later checks in the same frame see the most recent cast.
	/// </summary>
	[NonSerialized]
	public static RaycastHit hit;

	/// <summary>
	/// Duration in seconds of every move and turn tween; waiter and waiter5 wait time + 0.01 so the
	/// tween has ended before input reopens.
	/// </summary>
	public  float time;

	/// <summary>
	/// Main input gate. Every accepted move clears it, and only waiter, waiter5, fix, rockRight and
	/// rockLeft set it back.
	/// </summary>
	public  bool readyAgain;

	/// <summary>
	/// Set once when the life bar empties; it stops the life countdown and all move input for the
	/// rest of the round.
	/// </summary>
	[NonSerialized]
	public static  bool dead;

	/// <summary>
	/// Neighbour block references. This class only reads them and sets all four to null after each
	/// move, so a neighbour is never reused until it is assigned again.
	/// </summary>
	[NonSerialized]
	public static GameObject rightBlock;

	[NonSerialized]
	public static GameObject leftBlock;

	[NonSerialized]
	public static GameObject upBlock;

	[NonSerialized]
	public static GameObject downBlock;

	/// <summary>
	/// Instance mirrors of the static neighbours, overwritten at the top of every Update.
	/// </summary>
	public  GameObject rightBlock2;

	public  GameObject leftBlock2;

	public  GameObject upBlock2;

	public  GameObject downBlock2;

	/// <summary>
	/// Set when a move starts and cleared only by a new mouse-down on something other than
	/// Characters or Options, so holding the button gives one move per press. The arrow-key paths
	/// do not check it.
	/// </summary>
	public  bool alreadyClicked;

	[NonSerialized]
	public static  int cCounter;

	/// <summary>
	/// Replaced in Start by the object named "Cloner"; camPan sends it specialRowEmptier and then
	/// dropper.
	/// </summary>
	public  GameObject cloner;

	public  Transform pause;

	public  Texture2D shareTexture;

	/// <summary>
	/// Set by camPan at the end of the round; it stops all shake handling in Update.
	/// </summary>
	[NonSerialized]
	public static  bool noMoreMovement;

	[NonSerialized]
	public static Camera cam;

	[NonSerialized]
	public static Transform camTransform;

	/// <summary>
	/// Base position that every camera shake offset is added to.
	/// </summary>
	[NonSerialized]
	public static Vector3 originalPosCam;

	/// <summary>
	/// Radius of the two-axis camera shake. It drops by 0.02 per frame while above zero, so a value
	/// of 0.3 lasts about 15 frames whatever the frame rate.
	/// </summary>
	[NonSerialized]
	public static  float shakeAmount;

	/// <summary>
	/// Radius of the timed x-only shake that runs while shakeTimer is positive; Start sets it to
	/// 0.1.
	/// </summary>
	[NonSerialized]
	public static  float shakeAmount2;

	/// <summary>
	/// Radius of an x-only camera shake that decays by 0.02 per frame.
	/// </summary>
	[NonSerialized]
	public static  float shakeAmount3;

	/// <summary>
	/// Radius of the model shake. Nothing here decays it, and while it is positive it also
	/// suppresses the timed camera shake.
	/// </summary>
	[NonSerialized]
	public static  float shakeAmount4;

	/// <summary>
	/// Seconds left for the timed shake; it counts down with Time.deltaTime, unlike the per-frame
	/// decay of the other shakes.
	/// </summary>
	[NonSerialized]
	public static  float shakeTimer;

	public  GameObject moveButtons;

	public  Transform moveButtonsTransform;

	public  Vector3 clickedPosition;

	/// <summary>
	/// Position of the move buttons recorded in Start; every move puts the buttons back here.
	/// </summary>
	public  Vector3 buttonsStartPos;

	/// <summary>
	/// The character root is found by the name "CHARA" in Start, and the model by "CHARA MODEL".
	/// Start fails at chara.transform if the first is missing.
	/// </summary>
	[NonSerialized]
	public static GameObject chara;

	[NonSerialized]
	public static Rigidbody rigidBod;

	[NonSerialized]
	public static Collider colliderer;

	[NonSerialized]
	public static GameObject charaModel;

	/// <summary>
	/// Overwritten in Start from charaModel, so any Inspector value is discarded.
	/// </summary>
	public  Transform charaModelTransform;

	[NonSerialized]
	public static Transform charaTransform;

	/// <summary>
	/// Rest local position of the model used as the centre of the model shake. flopDead replaces it
	/// with the fallen pose so later shakes centre there.
	/// </summary>
	public  Vector3 charaModelTransformOriginal;

	/// <summary>
	/// X scale of the character at Start; fix tweens all three axes back to this value.
	/// </summary>
	public  float startScale;

	public  GameObject pixelSplash;

	public  GameObject glass;

	public  float speed;

	public  Quaternion rotation = Quaternion.identity;

	public  bool whichOrientation;

	public  GameObject landscapeHit;

	public  GameObject portraitHit;

	public  Transform camFocus;

	/// <summary>
	/// Seconds of life left: 10 normally and 15 in easy mode. Each cake adds 2.5 or 2.75, capped at
	/// the starting value.
	/// </summary>
	[NonSerialized]
	public static  float lifeTimer;

	public  Transform lifeBarTransform;

	/// <summary>
	/// False until the first down dig. The life countdown, quest progress and score run only after
	/// it turns true.
	/// </summary>
	[NonSerialized]
	public static  bool startRound;

	public  GameObject backBar;

	public  GameObject font;

	/// <summary>
	/// Depth score, (int)(|y| + 1) of the character; for example y = -7.6 gives 8.
	/// </summary>
	public  int score;

	public  TypogenicText component;

	/// <summary>
	/// Highest score already written to the score texts, so they change only when the score rises.
	/// </summary>
	public  int oldScore;

	public  GameObject coinsText2;

	public  TypogenicText coinsText;

	/// <summary>
	/// Coins collected this round; Start resets it and Destroyer adds one per coin.
	/// </summary>
	[NonSerialized]
	public static  int coins;

	public  bool faller;

	public  GameObject colliderHolder;

	/// <summary>
	/// Direction of the last dig: 1 right, 2 left, 3 down. flopDead reads it to choose the death
	/// pose.
	/// </summary>
	public  int whichDirection;

	/// <summary>
	/// Dig sounds, five per environment. Destroyer picks one at random for whichEnvironment 0 to 5
	/// in the order dirt, mud, snow, urban, beach, forest.
	/// </summary>
	public  AudioClip dirt1;

	public  AudioClip dirt2;

	public  AudioClip dirt3;

	public  AudioClip dirt4;

	public  AudioClip dirt5;

	public  AudioClip mud1;

	public  AudioClip mud2;

	public  AudioClip mud3;

	public  AudioClip mud4;

	public  AudioClip mud5;

	public  AudioClip snow1;

	public  AudioClip snow2;

	public  AudioClip snow3;

	public  AudioClip snow4;

	public  AudioClip snow5;

	public  AudioClip urban1;

	public  AudioClip urban2;

	public  AudioClip urban3;

	public  AudioClip urban4;

	public  AudioClip urban5;

	public  AudioClip beach1;

	public  AudioClip beach2;

	public  AudioClip beach3;

	public  AudioClip beach4;

	public  AudioClip beach5;

	public  AudioClip forest1;

	public  AudioClip forest2;

	public  AudioClip forest3;

	public  AudioClip forest4;

	public  AudioClip forest5;

	/// <summary>
	/// AudioSource on this GameObject, fetched in Start; it plays the dig, coin, cake, flop and
	/// quest sounds.
	/// </summary>
	public  AudioSource audioThing;

	/// <summary>
	/// Last random index (1 to 5) drawn by Destroyer to pick a dig sound.
	/// </summary>
	public  int ran;

	public  AudioClip flopSound;

	/// <summary>
	/// Played by goatCall. This class never assigns them; they are static and are not serialized.
	/// </summary>
	[NonSerialized]
	public static AudioClip goat1;

	[NonSerialized]
	public static AudioClip goat2;

	[NonSerialized]
	public static AudioClip goat3;

	[NonSerialized]
	public static AudioClip goat4;

	public  AudioSource goatAudio;

	/// <summary>
	/// Number of goatCall calls since the last goat sound.
	/// </summary>
	public int goatVoice;

	public  GameObject XPBar;

	public  Transform xpBARspot;

	public  Transform XPBARoriginal;

	/// <summary>
	/// Start gate. Move input needs goer &gt; 0. Taps after the title raise it while it is 1 or
	/// less, and levelStart lifts 0 to 1 after three seconds.
	/// </summary>
	public  int goer;

	/// <summary>
	/// Goat call volume: 0.75, or 0.25 when the "Animal" pref is 5.
	/// </summary>
	public  float amountSound;

	public  GameObject moveButtonShield;

	public  Transform walls;

	/// <summary>
	/// Makes camPan's body run only once per round.
	/// </summary>
	public  bool completelyDone;

	/// <summary>
	/// Plain blocks dug this round (items are not counted). Quest type 1 tracks it, and camPan adds
	/// it to the stats total.
	/// </summary>
	public  int blocksDug;

	/// <summary>
	/// Set true by every FixedUpdate and cleared when waiter or waiter5 begins. A move can start
	/// only after at least one physics step has run since the previous move's wait began.
	/// </summary>
	public  bool physicsReady;

	/// <summary>
	/// Cakes collected this round. Start resets it, quest type 3 tracks it, and camPan adds it to
	/// totalCakes.
	/// </summary>
	[NonSerialized]
	public static  int cakesGot;

	/// <summary>
	/// Reset in Start and added to totalbrokenCubes in camPan.
	/// </summary>
	[NonSerialized]
	public static  int brokenCuber;

	/// <summary>
	/// Four markers, each destroyed with an effect and a sound once the score passes its fraction
	/// of highScore: 1, 1/2, 1/4 and 3/4, in field order.
	/// </summary>
	public  GameObject highScorer;

	public  GameObject highScorer2;

	public  GameObject highScorer3;

	public  GameObject highScorer4;

	public  GameObject highScoreStuff1;

	public  GameObject highScoreStuff2;

	public  GameObject highScoreStuff3;

	public  GameObject highScoreStuff4;

	public  int highScore;

	/// <summary>
	/// Last score seen by the marker check, so the checks run only on frames where the score
	/// changes.
	/// </summary>
	public  int newScore;

	public  AudioClip highScoreSound1;

	public  AudioClip highScoreSound2;

	public  AudioClip highScoreSound3;

	public  AudioClip highScoreSound4;

	/// <summary>
	/// Score and coin texts; both loops write indexes 0 to 4, so each array needs at least five
	/// entries.
	/// </summary>
	public  TextMesh[] score2;

	public  TextMesh[] coins2;

	public  float originalY;

	public  float originalX;

	/// <summary>
	/// Pool of 15 splash effects built in Start and reused round-robin by Destroyer.
	/// </summary>
	public  List<Transform> pixelSplashNew = new List<Transform>();

	public  int pixelSplashCounter;

	/// <summary>
	/// Glass effect pool, used round-robin by Destroyer over indexes 0 to 4, so it needs at least
	/// five entries.
	/// </summary>
	public  Transform[] glassNew;

	public  int glassCounter;

	/// <summary>
	/// Coin effect pool, cycled over indexes 0 to 6, so it needs at least seven entries;
	/// cakeParticleNew follows the same rule.
	/// </summary>
	public  Transform[] coinParticleNew;

	public  int coinParticleCounter;

	public  AudioClip coin1;

	public  AudioClip coin2;

	public  AudioClip coin3;

	public  AudioClip coin4;

	public  Transform[] cakeParticleNew;

	public  int cakeParticleCounter;

	public  AudioClip cake1;

	public  AudioClip cake2;

	public  AudioClip cake3;

	public  AudioClip cake4;

	public  AudioClip cake5;

	public  Transform pixelSplashHolder;

	public  GameObject pixelSplashFarm;

	public  GameObject pixelSplashGraveyard;

	public  GameObject pixelSplashArctic;

	public  GameObject pixelSplashUrban;

	public  GameObject pixelSplashBeach;

	public  GameObject pixelSplashForest;

	/// <summary>
	/// Environment index read from the "whichRow" pref; it selects the dig sound set in Destroyer.
	/// </summary>
	public  int whichEnvironment;

	[NonSerialized]
	public static GameObject bgm;

	/// <summary>
	/// Set 0.1 s after Start by readyupper; taps after the title are ignored until then.
	/// </summary>
	public  bool readyUp;

	/// <summary>
	/// Selects which counter the quest bar follows: 1 blocks, 2 coins, 3 cakes, 4 waterKilled, 5
	/// rocksSmashed, 6 cracksCracked, 7 score.
	/// </summary>
	[NonSerialized]
	public static  int questType;

	/// <summary>
	/// Displayed quest progress. It moves by one per frame toward the tracked counter, so the bar
	/// animates in single steps.
	/// </summary>
	public  int amountQuest;

	/// <summary>
	/// Quest target; the bar fills as amountQuest / totalAmountQuest. This class never assigns it.
	/// </summary>
	[NonSerialized]
	public static  int totalAmountQuest;

	public  Transform questBarTransform;

	[NonSerialized]
	public static  bool questComplete;

	public  AudioClip questDone;

	public  GameObject questConfetti;

	[NonSerialized]
	public static  int rocksSmashed;

	[NonSerialized]
	public static  int waterKilled;

	[NonSerialized]
	public static  int cracksCracked;

	[NonSerialized]
	public static  bool easyModeOn;

	public  GameObject easyModeBanner;

	public  GameObject easyModeBannerPauseOn;

	public  GameObject easyModeBannerPauseOff;

	/// <summary>
	/// Input style from the "PlayStyle" pref. At 0 the move buttons jump to the clicked point; at 2
	/// the tap buttons bounce when pressed.
	/// </summary>
	public  int playStyle;

	public  GameObject rate;

	public  GameObject tutorial;

	public  GameObject specialOffer;

	/// <summary>
	/// Level from the "currentLevel" pref; quests run only from level 3 up.
	/// </summary>
	public  int myLevel;

	public  GameObject quester;

	/// <summary>
	/// Holds at most one queued move. "down" means a release over Down, Center or TapMoveDown came
	/// while no move could start; waiter or waiter5 runs it once the current move ends. Empty means
	/// nothing is queued.
	/// </summary>
	public  string recharger;

	/// <summary>
	/// Detaches backBar from its parent so it no longer follows it.
	/// </summary>
	public virtual void backBarMover()
	{
		backBar.transform.parent = null;
	}

	public void Start()
	{
		// Rating prompt: shown only when not yet rated, the medal counts sum to exactly 20, quest
		// is above 3 and the level is at least 5.
		if (PlayerPrefs.GetInt("rated") == 0 && PlayerPrefs.GetInt("goldMedal") + PlayerPrefs.GetInt("silverMedal") + PlayerPrefs.GetInt("bronzeMedal") == 20 && PlayerPrefs.GetInt("quest") > 3 && PlayerPrefs.GetInt("currentLevel") >= 5)
		{
			rate.SetActive(true);
		}
		// With no medals of any kind, the tutorial is shown.
		if (PlayerPrefs.GetInt("goldMedal") + PlayerPrefs.GetInt("silverMedal") + PlayerPrefs.GetInt("bronzeMedal") == 0)
		{
			tutorial.SetActive(true);
		}
		// Special offer: shown while TotalUnlocked equals offerCounter, up to 5 unlocks.
		// offerCounter then moves one ahead, so with TotalUnlocked 2 the offer shows, offerCounter
		// becomes 3, and it shows again only once TotalUnlocked reaches 3.
		if (PlayerPrefs.GetInt("AskedSpecialOffer") == 0 && PlayerPrefs.GetInt("TotalUnlocked") == PlayerPrefs.GetInt("offerCounter") && PlayerPrefs.GetInt("TotalUnlocked") <= 5)
		{
			specialOffer.SetActive(true);
			PlayerPrefs.SetInt("offerCounter", PlayerPrefs.GetInt("TotalUnlocked") + 1);
		}
		whichEnvironment = PlayerPrefs.GetInt("whichRow");
		if (bgm != null)
		{
			bgm.SendMessage("normal2");
		}
		// The three-second auto start runs only if the title is already hidden when the round
		// begins.
		if (TitleHide.titleHidden)
		{
			StartCoroutine(levelStart());
		}
		// Resets the per-round statics that other rounds or scripts may have left set.
		playStyle = PlayerPrefs.GetInt("PlayStyle");
		questComplete = false;
		rocksSmashed = 0;
		waterKilled = 0;
		cracksCracked = 0;
		highScore = PlayerPrefs.GetInt("HighScore");
		startRound = false;
		moveButtonsTransform = moveButtons.transform;
		buttonsStartPos = moveButtonsTransform.position;
		chara = GameObject.Find("CHARA");
		charaModel = GameObject.Find("CHARA MODEL");
		cloner = GameObject.Find("Cloner");
		charaTransform = chara.transform;
		charaModelTransform = charaModel.transform;
		charaModelTransformOriginal = charaModelTransform.localPosition;
		readyAgain = true;
		startScale = charaTransform.localScale.x;
		cakesGot = 0;
		brokenCuber = 0;
		dead = false;
		// The camera is the one on this GameObject, not Camera.main, although the ray in Update
		// uses Camera.main.
		cam = GetComponent<Camera>();
		camTransform = cam.transform;
		rigidBod = chara.GetComponent<Rigidbody>();
		colliderer = chara.GetComponent<Collider>();
		component = font.GetComponent<TypogenicText>();
		coinsText = coinsText2.GetComponent<TypogenicText>();
		shakeAmount4 = 0;
		shakeAmount3 = 0;
		shakeAmount2 = 0.1f;
		shakeAmount = 0;
		myLevel = PlayerPrefs.GetInt("currentLevel");
		if (myLevel == 3 && PlayerPrefs.GetInt("quest") == 0)
		{
			quester.SetActive(true);
		}
		// Easy mode gives 15 s of life and destroys the quest bar's parent; the quest code in
		// Update skips easy mode, so the destroyed bar is never touched.
		if (PlayerPrefs.GetInt("EasyMode") == 1)
		{
			lifeTimer = 15;
			easyModeOn = true;
			easyModeBanner.SetActive(true);
			easyModeBannerPauseOn.SetActive(true);
			easyModeBannerPauseOff.SetActive(false);
			Destroy(questBarTransform.parent.gameObject);
		}
		else
		{
			lifeTimer = 10;
			easyModeOn = false;
		}
		shakeTimer = 0;
		noMoreMovement = false;
		InsSpecialCubes.cakeCount = 0;
		// Sound volume drops for one animal choice; both values are later passed to goatCall's
		// PlayOneShot.
		audioThing = GetComponent<AudioSource>();
		coins = 0;
		amountSound = 0.75f;
		if (PlayerPrefs.GetInt("Animal") == 5)
		{
			amountSound = 0.25f;
		}
		// Builds the 15-splash pool from the prefab for this environment. Any other whichRow value
		// leaves the list empty, and Destroyer's splash lookup needs one of these six values.
		if (PlayerPrefs.GetInt("whichRow") == 0)
		{
			for (int i = 0; i < 15; i++)
			{
				Transform splash = ((GameObject)Instantiate(pixelSplashFarm, new Vector3(0, 0, 0), Quaternion.identity)).transform;
				splash.parent = pixelSplashHolder;
				pixelSplashNew.Add(splash);
			}
		}
		else if (PlayerPrefs.GetInt("whichRow") == 1)
		{
			for (int i = 0; i < 15; i++)
			{
				Transform splash = ((GameObject)Instantiate(pixelSplashGraveyard, new Vector3(0, 0, 0), Quaternion.identity)).transform;
				splash.parent = pixelSplashHolder;
				pixelSplashNew.Add(splash);
			}
		}
		else if (PlayerPrefs.GetInt("whichRow") == 2)
		{
			for (int i = 0; i < 15; i++)
			{
				Transform splash = ((GameObject)Instantiate(pixelSplashArctic, new Vector3(0, 0, 0), Quaternion.identity)).transform;
				splash.parent = pixelSplashHolder;
				pixelSplashNew.Add(splash);
			}
		}
		else if (PlayerPrefs.GetInt("whichRow") == 3)
		{
			for (int i = 0; i < 15; i++)
			{
				Transform splash = ((GameObject)Instantiate(pixelSplashUrban, new Vector3(0, 0, 0), Quaternion.identity)).transform;
				splash.parent = pixelSplashHolder;
				pixelSplashNew.Add(splash);
			}
		}
		else if (PlayerPrefs.GetInt("whichRow") == 4)
		{
			for (int i = 0; i < 15; i++)
			{
				Transform splash = ((GameObject)Instantiate(pixelSplashBeach, new Vector3(0, 0, 0), Quaternion.identity)).transform;
				splash.parent = pixelSplashHolder;
				pixelSplashNew.Add(splash);
			}
		}
		else if (PlayerPrefs.GetInt("whichRow") == 5)
		{
			for (int i = 0; i < 15; i++)
			{
				Transform splash = ((GameObject)Instantiate(pixelSplashForest, new Vector3(0, 0, 0), Quaternion.identity)).transform;
				splash.parent = pixelSplashHolder;
				pixelSplashNew.Add(splash);
			}
		}
		// Starts the 0.1 s delay before taps after the title begin to count.
		StartCoroutine(readyupper());
	}

	/// <summary>
	/// Opens the title-tap block in Update after 0.1 s, so the tap that loaded the scene is not
	/// counted.
	/// </summary>
	public virtual IEnumerator readyupper()
	{
		yield return new WaitForSeconds(0.1f);
		readyUp = true;
	}

	/// <summary>
	/// After three seconds, lifts goer from 0 to 1 if no tap has done so, which lets moves start
	/// without a tap.
	/// </summary>
	public virtual IEnumerator levelStart()
	{
		yield return new WaitForSeconds(3);
		if (goer <= 0)
		{
			goer += 1;
		}
	}

	public void Update()
	{
		rightBlock2 = rightBlock;
		leftBlock2 = leftBlock;
		upBlock2 = upBlock;
		downBlock2 = downBlock;
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Marker checks run once per score change. With integer division and highScore 30,
		// highScorer3 fires above 7, highScorer2 above 15, highScorer4 above 21 (30/4*3 = 7*3) and
		// highScorer above 30. With highScore 0, all four fire on the first change to a positive
		// score.
		if (newScore != score)
		{
			newScore = score;
			if (highScorer != null && score > highScore)
			{
				goatAudio.PlayOneShot(highScoreSound4);
				Instantiate(highScoreStuff4, highScorer.transform.position, Quaternion.Euler(0, 180, 180));
				Destroy(highScorer);
			}
			if (highScorer2 != null && score > highScore / 2)
			{
				goatAudio.PlayOneShot(highScoreSound2);
				Instantiate(highScoreStuff2, highScorer2.transform.position, Quaternion.Euler(0, 180, 180));
				Destroy(highScorer2);
			}
			if (highScorer3 != null && score > highScore / 4)
			{
				goatAudio.PlayOneShot(highScoreSound1);
				Instantiate(highScoreStuff1, highScorer3.transform.position, Quaternion.Euler(0, 180, 180));
				Destroy(highScorer3);
			}
			if (highScorer4 != null && score > highScore / 4 * 3)
			{
				goatAudio.PlayOneShot(highScoreSound3);
				Instantiate(highScoreStuff3, highScorer4.transform.position, Quaternion.Euler(0, 180, 180));
				Destroy(highScorer4);
			}
		}
		// While the flag is set, any fall faster than 0.5 is pinned to exactly 0.75 every frame.
		// The second flag pins falls faster than 0.1 to 0.1.
		if (WaterPhysics.killGravity && !(rigidBod.velocity.y >= -0.5f))
		{
			Vector3 velocity = rigidBod.velocity;
			velocity.y = -0.75f;
			rigidBod.velocity = velocity;
		}
		if (WaterPhysics.killGravity2 && !(rigidBod.velocity.y >= -0.1f))
		{
			Vector3 velocity = rigidBod.velocity;
			velocity.y = -0.1f;
			rigidBod.velocity = velocity;
		}
		// Life, quest and score updates run only between the first down dig and death.
		if (startRound && !dead)
		{
			lifeTimer -= Time.deltaTime;
			if (easyModeOn)
			{
				Vector3 lifeScale = lifeBarTransform.localScale;
				// The bar width is the remaining life as a fraction of the maximum, times 0.984;
				// for example, 5 s left of 10 gives 0.492.
				lifeScale.x = lifeTimer / 15f * 0.984f;
				lifeBarTransform.localScale = lifeScale;
			}
			else
			{
				Vector3 lifeScale = lifeBarTransform.localScale;
				lifeScale.x = lifeTimer / 10f * 0.984f;
				lifeBarTransform.localScale = lifeScale;
			}
			// A negative width means lifeTimer went below zero. It is clamped to 0, and then,
			// once, the death count rises and flopDead starts.
			if (!(lifeBarTransform.localScale.x >= 0))
			{
				Vector3 lifeScale = lifeBarTransform.localScale;
				lifeScale.x = 0;
				lifeBarTransform.localScale = lifeScale;
				if (!dead)
				{
					dead = true;
					PlayerPrefs.SetInt("foodDeath", PlayerPrefs.GetInt("foodDeath") + 1);
					StartCoroutine(flopDead());
				}
			}
			// Caps the width at 0.984, the full-bar value used throughout this class.
			if (!(lifeBarTransform.localScale.x <= 0.984f))
			{
				Vector3 lifeScale = lifeBarTransform.localScale;
				lifeScale.x = 0.984f;
				lifeBarTransform.localScale = lifeScale;
			}
			// Quest progress runs only before completion, outside easy mode and from level 3 up.
			if (!questComplete && !easyModeOn && myLevel >= 3)
			{
				// Each branch adds one to amountQuest while it differs from its counter and
				// rescales the bar. If blocksDug jumps to 3, the bar climbs over three frames;
				// with a target of 20, 5 gives 5/20*0.984 = 0.246.
				if (questType == 1 && amountQuest != blocksDug)
				{
					amountQuest += 1;
					Vector3 questScale = questBarTransform.localScale;
					questScale.x = (float)amountQuest / (float)totalAmountQuest * 0.984f;
					questBarTransform.localScale = questScale;
				}
				else if (questType == 2 && amountQuest != coins)
				{
					amountQuest += 1;
					Vector3 questScale = questBarTransform.localScale;
					questScale.x = (float)amountQuest / (float)totalAmountQuest * 0.984f;
					questBarTransform.localScale = questScale;
				}
				else if (questType == 3 && amountQuest != cakesGot)
				{
					amountQuest += 1;
					Vector3 questScale = questBarTransform.localScale;
					questScale.x = (float)amountQuest / (float)totalAmountQuest * 0.984f;
					questBarTransform.localScale = questScale;
				}
				else if (questType == 4 && amountQuest != waterKilled)
				{
					amountQuest += 1;
					Vector3 questScale = questBarTransform.localScale;
					questScale.x = (float)amountQuest / (float)totalAmountQuest * 0.984f;
					questBarTransform.localScale = questScale;
				}
				else if (questType == 5 && amountQuest != rocksSmashed)
				{
					amountQuest += 1;
					Vector3 questScale = questBarTransform.localScale;
					questScale.x = (float)amountQuest / (float)totalAmountQuest * 0.984f;
					questBarTransform.localScale = questScale;
				}
				else if (questType == 6 && amountQuest != cracksCracked)
				{
					amountQuest += 1;
					Vector3 questScale = questBarTransform.localScale;
					questScale.x = (float)amountQuest / (float)totalAmountQuest * 0.984f;
					questBarTransform.localScale = questScale;
				}
				else if (questType == 7 && amountQuest != score)
				{
					amountQuest += 1;
					Vector3 questScale = questBarTransform.localScale;
					questScale.x = (float)amountQuest / (float)totalAmountQuest * 0.984f;
					questBarTransform.localScale = questScale;
				}
				// Keeps the quest bar between 0 and 0.984.
				if (!(questBarTransform.localScale.x >= 0))
				{
					Vector3 questScale = questBarTransform.localScale;
					questScale.x = 0;
					questBarTransform.localScale = questScale;
				}
				if (!(questBarTransform.localScale.x <= 0.984f))
				{
					Vector3 questScale = questBarTransform.localScale;
					questScale.x = 0.984f;
					questBarTransform.localScale = questScale;
				}
				// Completing sets questComplete, which stops this whole block, so confetti and the
				// sound play once.
				if (amountQuest >= totalAmountQuest)
				{
					questComplete = true;
					questConfetti.SetActive(true);
					audioThing.PlayOneShot(questDone, 2f);
				}
			}
			// The score comes from the depth of the character, and the texts and
			// LevelScript.passedScore change only when it rises.
			score = (int)(Mathf.Abs(charaTransform.position.y) + 1);
			if (score > oldScore)
			{
				for (int i = 0; i < 5; i++)
				{
					score2[i].text = score.ToString("f0");
				}
				oldScore = score;
				LevelScript.passedScore = score;
			}
		}
		// Shakes pause when noMoreMovement is set or time is nearly stopped.
		if (!noMoreMovement && !(Time.timeScale <= 0.1f))
		{
			// Jitters the model's local x and y around its rest position within a circle of radius
			// shakeAmount4.
			if (!(shakeAmount4 <= 0))
			{
				Vector2 shuff = UnityEngine.Random.insideUnitCircle * shakeAmount4;
				Vector3 modelPosition = charaModelTransform.localPosition;
				modelPosition.x = charaModelTransformOriginal.x + shuff.x;
				charaModelTransform.localPosition = modelPosition;
				modelPosition = charaModelTransform.localPosition;
				modelPosition.y = charaModelTransformOriginal.y + shuff.y;
				charaModelTransform.localPosition = modelPosition;
			}
			// Offsets the camera on x and y around originalPosCam, shrinking the radius by 0.02
			// each frame.
			if (!(shakeAmount <= 0))
			{
				Vector2 shuff2 = UnityEngine.Random.insideUnitCircle * shakeAmount;
				shakeAmount -= 0.02f;
				Vector3 camPosition = camTransform.position;
				camPosition.x = originalPosCam.x + shuff2.x;
				camTransform.position = camPosition;
				camPosition = camTransform.position;
				camPosition.y = originalPosCam.y + shuff2.y;
				camTransform.position = camPosition;
			}
			if (!(shakeAmount3 <= 0))
			{
				Vector2 shuff3 = UnityEngine.Random.insideUnitCircle * shakeAmount3;
				shakeAmount3 -= 0.02f;
				Vector3 camPosition = camTransform.position;
				camPosition.x = originalPosCam.x + shuff3.x;
				camTransform.position = camPosition;
			}
			// Timed x-only shake, suppressed while the model shake is active; its countdown also
			// stops while it is suppressed.
			if (!(shakeTimer <= 0) && !(shakeAmount4 > 0))
			{
				Vector2 shuff4 = UnityEngine.Random.insideUnitCircle * shakeAmount2;
				Vector3 camPosition = camTransform.position;
				camPosition.x = originalPosCam.x + shuff4.x;
				camTransform.position = camPosition;
				shakeTimer -= Time.deltaTime;
			}
		}
		// Tilts the model by its vertical speed: falling at 2 units/s gives -10 degrees on x.
		Vector3 modelAngles = charaModelTransform.localEulerAngles;
		modelAngles.x = rigidBod.velocity.y * 5;
		charaModelTransform.localEulerAngles = modelAngles;
		// Move input needs the character alive, the start gate open, a physics step since the last
		// move, and time not stopped.
		if (!dead && goer > 0 && physicsReady && !(Time.timeScale <= 0.1f))
		{
			// A fresh press arms one move by clearing alreadyClicked, unless it lands on
			// Characters or Options. In playStyle 0 it also moves the button set to the press
			// point, at local z 2.
			if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 1000))
			{
				if (hit.transform.name != "Characters" && hit.transform.name != "Options")
				{
					clickedPosition = hit.point;
					if (playStyle == 0)
					{
						moveButtonsTransform.position = clickedPosition;
						Vector3 buttonsPosition = moveButtonsTransform.localPosition;
						buttonsPosition.z = 2;
						moveButtonsTransform.localPosition = buttonsPosition;
					}
					alreadyClicked = false;
				}
			}
			// Held button over Right, Left or Down: one move per press, only when ready and not
			// falling faster than 0.002. Clearing recharger drops any queued move.
			if (Input.GetMouseButton(0) && Physics.Raycast(ray, out hit, 1000) && readyAgain && !alreadyClicked && !(rigidBod.velocity.y < -0.002f))
			{
				recharger = string.Empty;
				// Right: a Rock neighbour is not dug. The model turns, and for layer 9 it also
				// bounces and sends breaker with 1 (left uses 2, down 0). Otherwise the character
				// moves one unit in +x, digging the block through Destroyer if there is one.
				if (hit.transform.name == "Right")
				{
					if (rightBlock != null && rightBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 271, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (rightBlock.layer == 9)
						{
							StartCoroutine(rockJump2());
							rightBlock.SendMessage("breaker", 1);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						whichDirection = 1;
						// Digging runs as a coroutine so the block can be hidden a frame later.
						// All four neighbours are cleared because they no longer apply after
						// moving one cell.
						if (rightBlock != null)
						{
							StartCoroutine(Destroyer(rightBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						StartCoroutine(jump());
						LeanTween.move(chara, new Vector3(charaTransform.position.x + 1, charaTransform.position.y, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 271, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
				if (hit.transform.name == "Left")
				{
					if (leftBlock != null && leftBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 89, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (leftBlock.layer == 9)
						{
							StartCoroutine(rockJump3());
							leftBlock.SendMessage("breaker", 2);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						whichDirection = 2;
						if (leftBlock != null)
						{
							StartCoroutine(Destroyer(leftBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						StartCoroutine(jump());
						LeanTween.move(chara, new Vector3(charaTransform.position.x - 1, charaTransform.position.y, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 89, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
				// Down needs a real block below that is neither BrokenBlock nor Water; with
				// nothing below, no down move happens.
				if (hit.transform.name == "Down" && downBlock != null && downBlock.tag != "BrokenBlock" && downBlock.tag != "Water")
				{
					if (downBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (downBlock.layer == 9)
						{
							StartCoroutine(rockJump1());
							downBlock.SendMessage("breaker", 0);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						// The first successful down dig starts the round, which starts the life
						// countdown.
						if (!startRound)
						{
							startRound = true;
						}
						whichDirection = 3;
						if (downBlock != null)
						{
							StartCoroutine(Destroyer(downBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						LeanTween.move(chara, new Vector3(charaTransform.position.x, charaTransform.position.y - 1, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
			}
			else if (recharger == string.Empty && Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit, 1000) && hit.transform.name == "Down")
			{
				recharger = "down";
				print("13");
			}
			// Release actions: Center and the TapMove buttons act on release, with the same rock
			// and dig rules as the hold path.
			if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit, 1000) && readyAgain && !alreadyClicked && !(rigidBod.velocity.y < -0.002f))
			{
				recharger = string.Empty;
				if (hit.transform.name == "Center" && downBlock != null && downBlock.tag != "BrokenBlock" && downBlock.tag != "Water")
				{
					if (downBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (downBlock.layer == 9)
						{
							StartCoroutine(rockJump1());
							downBlock.SendMessage("breaker", 0);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						if (!startRound)
						{
							startRound = true;
						}
						whichDirection = 3;
						if (downBlock != null)
						{
							StartCoroutine(Destroyer(downBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						LeanTween.move(chara, new Vector3(charaTransform.position.x, charaTransform.position.y - 1, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
				// In playStyle 2 the pressed button snaps to 0.14 and bounces back to 0.17 over
				// 0.12 s.
				if (hit.transform.name == "TapMoveRight")
				{
					if (playStyle == 2)
					{
						hit.transform.localScale = new Vector3(0.14f, 0.14f, 0.14f);
						LeanTween.scale(hit.transform.gameObject, new Vector3(0.17f, 0.17f, 0.17f), 0.12f).setEase(LeanTweenType.easeOutBack);
					}
					if (rightBlock != null && rightBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 271, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (rightBlock.layer == 9)
						{
							StartCoroutine(rockJump2());
							rightBlock.SendMessage("breaker", 1);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						whichDirection = 1;
						if (rightBlock != null)
						{
							StartCoroutine(Destroyer(rightBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						StartCoroutine(jump());
						LeanTween.move(chara, new Vector3(charaTransform.position.x + 1, charaTransform.position.y, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 271, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
				if (hit.transform.name == "TapMoveLeft")
				{
					if (playStyle == 2)
					{
						hit.transform.localScale = new Vector3(0.14f, 0.14f, 0.14f);
						LeanTween.scale(hit.transform.gameObject, new Vector3(0.17f, 0.17f, 0.17f), 0.12f).setEase(LeanTweenType.easeOutBack);
					}
					if (leftBlock != null && leftBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 89, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (leftBlock.layer == 9)
						{
							StartCoroutine(rockJump3());
							leftBlock.SendMessage("breaker", 2);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						whichDirection = 2;
						if (leftBlock != null)
						{
							StartCoroutine(Destroyer(leftBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						StartCoroutine(jump());
						LeanTween.move(chara, new Vector3(charaTransform.position.x - 1, charaTransform.position.y, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 89, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
				if (hit.transform.name == "TapMoveDown" && downBlock != null && downBlock.tag != "BrokenBlock" && downBlock.tag != "Water")
				{
					if (playStyle == 2)
					{
						hit.transform.localScale = new Vector3(0.14f, 0.14f, 0.14f);
						LeanTween.scale(hit.transform.gameObject, new Vector3(0.17f, 0.17f, 0.17f), 0.12f).setEase(LeanTweenType.easeOutBack);
					}
					if (downBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (downBlock.layer == 9)
						{
							StartCoroutine(rockJump1());
							downBlock.SendMessage("breaker", 0);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						if (!startRound)
						{
							startRound = true;
						}
						whichDirection = 3;
						if (downBlock != null)
						{
							StartCoroutine(Destroyer(downBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						LeanTween.move(chara, new Vector3(charaTransform.position.x, charaTransform.position.y - 1, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
			}
			else if (recharger == string.Empty && Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit, 1000))
			{
				if (hit.transform.name == "Center")
				{
					recharger = "down";
					print("21");
				}
				if (hit.transform.name == "TapMoveDown")
				{
					recharger = "down";
					print("24");
				}
			}
			// Arrow keys in PC mode follow the same rules, but they ignore alreadyClicked, so each
			// key press can move once input is ready.
			if (ScreenCalibrate.PCMode)
			{
				if (Input.GetKeyDown("left") && readyAgain && !(rigidBod.velocity.y < -0.002f))
				{
					if (leftBlock != null && leftBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 89, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (leftBlock.layer == 9)
						{
							StartCoroutine(rockJump3());
							leftBlock.SendMessage("breaker", 2);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						whichDirection = 2;
						if (leftBlock != null)
						{
							StartCoroutine(Destroyer(leftBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						StartCoroutine(jump());
						LeanTween.move(chara, new Vector3(charaTransform.position.x - 1, charaTransform.position.y, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 89, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
				if (Input.GetKeyDown("right") && readyAgain && !(rigidBod.velocity.y < -0.002f))
				{
					if (rightBlock != null && rightBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 271, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (rightBlock.layer == 9)
						{
							StartCoroutine(rockJump2());
							rightBlock.SendMessage("breaker", 1);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						whichDirection = 1;
						if (rightBlock != null)
						{
							StartCoroutine(Destroyer(rightBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						StartCoroutine(jump());
						LeanTween.move(chara, new Vector3(charaTransform.position.x + 1, charaTransform.position.y, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 271, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
				if (Input.GetKeyDown("down") && readyAgain && !(rigidBod.velocity.y < -0.002f) && downBlock != null && downBlock.tag != "BrokenBlock" && downBlock.tag != "Water")
				{
					if (downBlock.tag == "Rock")
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
						if (downBlock.layer == 9)
						{
							StartCoroutine(rockJump1());
							downBlock.SendMessage("breaker", 0);
						}
					}
					else
					{
						readyAgain = false;
						StartCoroutine(waiter());
						alreadyClicked = true;
						goatCall();
						if (!startRound)
						{
							startRound = true;
						}
						whichDirection = 3;
						if (downBlock != null)
						{
							StartCoroutine(Destroyer(downBlock));
						}
						if (rightBlock != null)
						{
							rightBlock = null;
						}
						if (leftBlock != null)
						{
							leftBlock = null;
						}
						if (upBlock != null)
						{
							upBlock = null;
						}
						if (downBlock != null)
						{
							downBlock = null;
						}
						moveButtonsTransform.position = buttonsStartPos;
						LeanTween.move(chara, new Vector3(charaTransform.position.x, charaTransform.position.y - 1, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
						LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
					}
				}
			}
		}
		// Taps after the title raise goer while it is 1 or less. The first makes moves possible
		// and the second ends this block. Any key counts, but a click counts only if its raycast
		// did not hit one of the listed UI objects.
		if (Input.anyKey && goer <= 1 && readyUp && TitleHide.titleHidden)
		{
			if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
			{
				if (!(Time.timeScale <= 0.1f))
				{
					Physics.Raycast(ray, out hit, 1000);
					// When the raycast misses, hit.transform is null, so every comparison is true
					// and the click counts. The release branch and the press/hold branch use the
					// same exclusion list.
					if (Input.GetMouseButtonUp(0) && hit.transform?.name != "Pause" && hit.transform?.name != "Tutorial" && hit.transform?.name != "Buy Special" && hit.transform?.name != "Do Not Buy Special" && hit.transform?.name != "Quests Unlocked" && hit.transform?.name != "Star Bad" && hit.transform?.name != "Star Good" && hit.transform?.name != "NO RATE" && hit.transform?.name != "RATE" && hit.transform?.name != "Tutorial22" && hit.transform?.name != "Special Offer")
					{
						goer += 1;
						cam.transform.parent.gameObject.SendMessage("haha");
					}
					else if (hit.transform?.name != "Pause" && hit.transform?.name != "Tutorial" && hit.transform?.name != "Buy Special" && hit.transform?.name != "Do Not Buy Special" && hit.transform?.name != "Quests Unlocked" && hit.transform?.name != "Star Bad" && hit.transform?.name != "Star Good" && hit.transform?.name != "NO RATE" && hit.transform?.name != "RATE" && hit.transform?.name != "Tutorial22" && hit.transform?.name != "Special Offer")
					{
						goer += 1;
						cam.transform.parent.gameObject.SendMessage("haha");
					}
				}
			}
			else
			{
				goer += 1;
				cam.transform.parent.gameObject.SendMessage("haha");
			}
		}
	}

	/// <summary>
	/// Runs once per physics step and reopens physicsReady, which waiter and waiter5 clear.
	/// </summary>
	public void FixedUpdate()
	{
		physicsReady = true;
		print(recharger);
	}

	/// <summary>
	/// Loads the "Unlock" scene after 0.2 s.
	/// </summary>
	public virtual IEnumerator hurr2()
	{
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("Unlock");
	}

	/// <summary>
	/// Ends a move after time + 0.01 s. With nothing queued, input reopens. A queued down with a
	/// valid block below runs at once and hands its own wait to waiter5, so the two alternate along
	/// a chain of queued moves. Any other queued state is dropped and input reopens.
	/// </summary>
	public virtual IEnumerator waiter()
	{
		physicsReady = false;
		yield return new WaitForSeconds(time + 0.01f);
		if (recharger == string.Empty)
		{
			readyAgain = true;
		}
		else if (recharger == "down" && downBlock != null && downBlock.tag != "BrokenBlock" && downBlock.tag != "Water")
		{
			recharger = string.Empty;
			if (downBlock.tag == "Rock")
			{
				readyAgain = false;
				// readyAgain stays false through the chained move; only the end of the chain sets
				// it back.
				StartCoroutine(waiter5());
				alreadyClicked = true;
				goatCall();
				LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
				if (downBlock.layer == 9)
				{
					StartCoroutine(rockJump1());
					downBlock.SendMessage("breaker", 0);
				}
			}
			else
			{
				readyAgain = false;
				StartCoroutine(waiter5());
				alreadyClicked = true;
				goatCall();
				if (!startRound)
				{
					startRound = true;
				}
				whichDirection = 3;
				if (downBlock != null)
				{
					StartCoroutine(Destroyer(downBlock));
				}
				if (rightBlock != null)
				{
					rightBlock = null;
				}
				if (leftBlock != null)
				{
					leftBlock = null;
				}
				if (upBlock != null)
				{
					upBlock = null;
				}
				if (downBlock != null)
				{
					downBlock = null;
				}
				moveButtonsTransform.position = buttonsStartPos;
				LeanTween.move(chara, new Vector3(charaTransform.position.x, charaTransform.position.y - 1, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
				LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
			}
		}
		else
		{
			recharger = string.Empty;
			readyAgain = true;
		}
	}

	/// <summary>
	/// Mirror of waiter; a queued down move run here starts waiter for its own wait.
	/// </summary>
	public virtual IEnumerator waiter5()
	{
		physicsReady = false;
		yield return new WaitForSeconds(time + 0.01f);
		if (recharger == string.Empty)
		{
			readyAgain = true;
		}
		else if (recharger == "down" && downBlock != null && downBlock.tag != "BrokenBlock" && downBlock.tag != "Water")
		{
			recharger = string.Empty;
			if (downBlock.tag == "Rock")
			{
				readyAgain = false;
				StartCoroutine(waiter());
				alreadyClicked = true;
				goatCall();
				LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
				if (downBlock.layer == 9)
				{
					StartCoroutine(rockJump1());
					downBlock.SendMessage("breaker", 0);
				}
			}
			else
			{
				readyAgain = false;
				StartCoroutine(waiter());
				alreadyClicked = true;
				goatCall();
				if (!startRound)
				{
					startRound = true;
				}
				whichDirection = 3;
				if (downBlock != null)
				{
					StartCoroutine(Destroyer(downBlock));
				}
				if (rightBlock != null)
				{
					rightBlock = null;
				}
				if (leftBlock != null)
				{
					leftBlock = null;
				}
				if (upBlock != null)
				{
					upBlock = null;
				}
				if (downBlock != null)
				{
					downBlock = null;
				}
				moveButtonsTransform.position = buttonsStartPos;
				LeanTween.move(chara, new Vector3(charaTransform.position.x, charaTransform.position.y - 1, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
				LeanTween.rotate(charaModel, new Vector3(0, 0, 0), time).setEase(LeanTweenType.easeOutQuad);
			}
		}
		else
		{
			recharger = string.Empty;
			readyAgain = true;
		}
	}

	/// <summary>
	/// Removes a dug block or item. Dummy blocks skip all effects, sounds and counters but are
	/// still hidden.
	/// </summary>
	public virtual IEnumerator Destroyer(GameObject toBeDestroyed)
	{
		if (toBeDestroyed.tag != "Dummy")
		{
			Vector3 pos = toBeDestroyed.transform.position;
			// Items use the five-slot glass pool; coins and cakes are told apart by name, with or
			// without the "(Clone)" suffix.
			if (toBeDestroyed.tag == "item")
			{
				glassNew[glassCounter].position = pos;
				glassNew[glassCounter].gameObject.SetActive(true);
				glassCounter += 1;
				if (glassCounter >= 5)
				{
					glassCounter = 0;
				}
				if (toBeDestroyed.name == "Coin(Clone)" || toBeDestroyed.name == "Coin")
				{
					coinParticleNew[coinParticleCounter].position = pos;
					coinParticleNew[coinParticleCounter].gameObject.SetActive(true);
					coinParticleCounter += 1;
					if (coinParticleCounter >= 7)
					{
						coinParticleCounter = 0;
					}
					coins += 1;
					for (int i = 0; i < 5; i++)
					{
						coins2[i].text = coins.ToString("f0");
					}
					// Random.Range with int arguments excludes the upper bound, so this picks 1 to
					// 4 for the four coin clips, and the cake draw below picks 1 to 5.
					int audioer = UnityEngine.Random.Range(1, 5);
					if (audioer == 1)
					{
						audioThing.PlayOneShot(coin1, 2f);
					}
					else if (audioer == 2)
					{
						audioThing.PlayOneShot(coin2, 2f);
					}
					else if (audioer == 3)
					{
						audioThing.PlayOneShot(coin3, 2f);
					}
					else if (audioer == 4)
					{
						audioThing.PlayOneShot(coin4, 2f);
					}
				}
				if (toBeDestroyed.name == "Cake(Clone)" || toBeDestroyed.name == "Cake")
				{
					cakeParticleNew[cakeParticleCounter].position = pos;
					cakeParticleNew[cakeParticleCounter].gameObject.SetActive(true);
					cakeParticleCounter += 1;
					if (cakeParticleCounter >= 7)
					{
						cakeParticleCounter = 0;
					}
					// A cake adds life, capped at the mode's maximum; in normal mode, 8.7 + 2.5 =
					// 11.2 is cut to 10.
					if (easyModeOn)
					{
						lifeTimer += 2.75f;
						if (!(lifeTimer <= 15))
						{
							lifeTimer = 15;
						}
					}
					else
					{
						lifeTimer += 2.5f;
						if (!(lifeTimer <= 10))
						{
							lifeTimer = 10;
						}
					}
					cakesGot += 1;
					int audioer = UnityEngine.Random.Range(1, 6);
					if (audioer == 1)
					{
						audioThing.PlayOneShot(cake1, 2f);
					}
					else if (audioer == 2)
					{
						audioThing.PlayOneShot(cake2, 2f);
					}
					else if (audioer == 3)
					{
						audioThing.PlayOneShot(cake3, 2f);
					}
					else if (audioer == 4)
					{
						audioThing.PlayOneShot(cake4, 2f);
					}
					else if (audioer == 5)
					{
						audioThing.PlayOneShot(cake5, 2f);
					}
				}
			}
			else
			{
				// Plain blocks reuse the 15-slot splash pool and count toward blocksDug; items do
				// not.
				pixelSplashNew[pixelSplashCounter].position = pos;
				pixelSplashNew[pixelSplashCounter].gameObject.SetActive(true);
				pixelSplashCounter += 1;
				if (pixelSplashCounter >= 15)
				{
					pixelSplashCounter = 0;
				}
				blocksDug += 1;
			}
			// Dig sound from this environment's five clips; an environment outside 0 to 5 plays
			// none. Mud and beach use their own volumes.
			ran = UnityEngine.Random.Range(1, 6);
			if (whichEnvironment == 0)
			{
				if (ran == 1)
				{
					audioThing.PlayOneShot(dirt1);
				}
				else if (ran == 2)
				{
					audioThing.PlayOneShot(dirt2);
				}
				else if (ran == 3)
				{
					audioThing.PlayOneShot(dirt3);
				}
				else if (ran == 4)
				{
					audioThing.PlayOneShot(dirt4);
				}
				else if (ran == 5)
				{
					audioThing.PlayOneShot(dirt5);
				}
			}
			else if (whichEnvironment == 1)
			{
				if (ran == 1)
				{
					audioThing.PlayOneShot(mud1, 0.5f);
				}
				else if (ran == 2)
				{
					audioThing.PlayOneShot(mud2, 0.5f);
				}
				else if (ran == 3)
				{
					audioThing.PlayOneShot(mud3, 0.5f);
				}
				else if (ran == 4)
				{
					audioThing.PlayOneShot(mud4, 0.5f);
				}
				else if (ran == 5)
				{
					audioThing.PlayOneShot(mud5, 0.5f);
				}
			}
			else if (whichEnvironment == 2)
			{
				if (ran == 1)
				{
					audioThing.PlayOneShot(snow1);
				}
				else if (ran == 2)
				{
					audioThing.PlayOneShot(snow2);
				}
				else if (ran == 3)
				{
					audioThing.PlayOneShot(snow3);
				}
				else if (ran == 4)
				{
					audioThing.PlayOneShot(snow4);
				}
				else if (ran == 5)
				{
					audioThing.PlayOneShot(snow5);
				}
			}
			else if (whichEnvironment == 3)
			{
				if (ran == 1)
				{
					audioThing.PlayOneShot(urban1);
				}
				else if (ran == 2)
				{
					audioThing.PlayOneShot(urban2);
				}
				else if (ran == 3)
				{
					audioThing.PlayOneShot(urban3);
				}
				else if (ran == 4)
				{
					audioThing.PlayOneShot(urban4);
				}
				else if (ran == 5)
				{
					audioThing.PlayOneShot(urban5);
				}
			}
			else if (whichEnvironment == 4)
			{
				if (ran == 1)
				{
					audioThing.PlayOneShot(beach1, 1.5f);
				}
				else if (ran == 2)
				{
					audioThing.PlayOneShot(beach2, 1.5f);
				}
				else if (ran == 3)
				{
					audioThing.PlayOneShot(beach3, 1.5f);
				}
				else if (ran == 4)
				{
					audioThing.PlayOneShot(beach4, 1.5f);
				}
				else if (ran == 5)
				{
					audioThing.PlayOneShot(beach5, 1.5f);
				}
			}
			else if (whichEnvironment == 5)
			{
				if (ran == 1)
				{
					audioThing.PlayOneShot(forest1);
				}
				else if (ran == 2)
				{
					audioThing.PlayOneShot(forest2);
				}
				else if (ran == 3)
				{
					audioThing.PlayOneShot(forest3);
				}
				else if (ran == 4)
				{
					audioThing.PlayOneShot(forest4);
				}
				else if (ran == 5)
				{
					audioThing.PlayOneShot(forest5);
				}
			}
		}
		// The block is moved 10 units toward negative z for 0.02 s and then deactivated. Its z is
		// restored afterward, so it keeps its original position while inactive.
		Vector3 pushedPosition = toBeDestroyed.transform.position;
		pushedPosition.z -= 10;
		toBeDestroyed.transform.position = pushedPosition;
		yield return new WaitForSeconds(0.02f);
		toBeDestroyed.SetActive(false);
		Vector3 restoredPosition = toBeDestroyed.transform.position;
		restoredPosition.z += 10;
		toBeDestroyed.transform.position = restoredPosition;
	}

	/// <summary>
	/// Blocks input for time. After the first third, it tweens the character back to startScale
	/// over the remaining two thirds; with time 0.15, that is a 0.05 s wait and then a 0.1 s scale.
	/// </summary>
	public virtual IEnumerator fix()
	{
		readyAgain = false;
		yield return new WaitForSeconds(time / 3);
		LeanTween.scale(chara, new Vector3(startScale, startScale, startScale), time / 3 * 2).setEase(LeanTweenType.easeOutQuad);
		yield return new WaitForSeconds(time / 3 * 2);
		readyAgain = true;
	}

	/// <summary>
	/// End-of-round sequence, run once. It adds this round's totals to PlayerPrefs, hides the
	/// controls and clears special rows. After 0.25 s it shows the XP bar at z -20 and shrinks the
	/// pause button; after another 0.25 s it destroys the pause button, attaches the character to a
	/// neighbour, and sends goAway and dropper.
	/// </summary>
	public virtual IEnumerator camPan()
	{
		if (!completelyDone)
		{
			PlayerPrefs.SetInt("stats-BlocksDug", PlayerPrefs.GetInt("stats-BlocksDug") + blocksDug);
			completelyDone = true;
			camFocus = gameObject.transform;
			camFocus.parent = gameObject.transform;
			moveButtons.SetActive(false);
			walls.parent = null;
			PlayerPrefs.SetInt("totalCakes", PlayerPrefs.GetInt("totalCakes") + cakesGot);
			PlayerPrefs.SetInt("totalbrokenCubes", PlayerPrefs.GetInt("totalbrokenCubes") + brokenCuber);
			moveButtonShield.SetActive(false);
			cloner.SendMessage("specialRowEmptier");
			yield return new WaitForSeconds(0.25f);
			XPBar.transform.localScale = new Vector3(0, 0, 0);
			XPBar.SetActive(true);
			Vector3 barPosition = XPBar.transform.localPosition;
			barPosition.z = -20;
			XPBar.transform.localPosition = barPosition;
			pause.DOScale(0, 0.25f).SetEase(Ease.InQuad);
			yield return new WaitForSeconds(0.25f);
			Destroy(pause.gameObject);
			// An unparented character is attached to the first non-null neighbour, checking down,
			// then left, then right, so it moves with that block.
			if (chara.transform.parent == null)
			{
				if (downBlock != null)
				{
					chara.transform.parent = downBlock.transform;
				}
				else if (leftBlock != null)
				{
					chara.transform.parent = leftBlock.transform;
				}
				else if (rightBlock != null)
				{
					chara.transform.parent = rightBlock.transform;
				}
			}
			// Stops the shakes before handing control to the camera parent and the cloner.
			noMoreMovement = true;
			cam.transform.parent.gameObject.SendMessage("goAway");
			cloner.SendMessage("dropper");
		}
	}

	/// <summary>
	/// Hops the model 0.3 up over 0.04 s and back over 0.08 s. It sets local x and z to 0.
	/// originalY is shared with the rock bounces, so a hop started mid-air records the raised
	/// height and returns there.
	/// </summary>
	public virtual IEnumerator jump()
	{
		originalY = charaModelTransform.localPosition.y;
		LeanTween.moveLocal(charaModel, new Vector3(0, charaModelTransform.localPosition.y + 0.3f, 0), 0.04f);
		yield return new WaitForSeconds(0.04f);
		LeanTween.moveLocal(charaModel, new Vector3(0, originalY, 0), 0.08f).setEase(LeanTweenType.easeOutQuad);
	}

	/// <summary>
	/// Shorter hop for a rock below: up over 0.03 s and back over 0.07 s.
	/// </summary>
	public virtual IEnumerator rockJump1()
	{
		originalY = charaModelTransform.localPosition.y;
		LeanTween.moveLocal(charaModel, new Vector3(0, charaModelTransform.localPosition.y + 0.3f, 0), 0.03f);
		yield return new WaitForSeconds(0.03f);
		LeanTween.moveLocal(charaModel, new Vector3(0, originalY, 0), 0.07f).setEase(LeanTweenType.easeOutQuad);
	}

	/// <summary>
	/// Nudges the model 0.3 toward a right-side rock and 0.2 up, then returns it to the recorded x
	/// and y; rockJump3 does the same toward the left.
	/// </summary>
	public virtual IEnumerator rockJump2()
	{
		originalY = charaModelTransform.localPosition.y;
		originalX = charaModelTransform.localPosition.x;
		LeanTween.moveLocal(charaModel, new Vector3(charaModelTransform.localPosition.x + 0.3f, charaModelTransform.localPosition.y + 0.2f, 0), 0.03f);
		yield return new WaitForSeconds(0.03f);
		LeanTween.moveLocal(charaModel, new Vector3(originalX, originalY, 0), 0.07f).setEase(LeanTweenType.easeOutQuad);
	}

	public virtual IEnumerator rockJump3()
	{
		originalY = charaModelTransform.localPosition.y;
		originalX = charaModelTransform.localPosition.x;
		LeanTween.moveLocal(charaModel, new Vector3(charaModelTransform.localPosition.x - 0.3f, charaModelTransform.localPosition.y + 0.2f, 0), 0.03f);
		yield return new WaitForSeconds(0.03f);
		LeanTween.moveLocal(charaModel, new Vector3(originalX, originalY, 0), 0.07f).setEase(LeanTweenType.easeOutQuad);
	}

	/// <summary>
	/// Death fall: the model rolls to -90 on z, keeping its yaw, and drops to a pose chosen by the
	/// last dig direction. In this class, startRound is set only together with whichDirection = 3,
	/// so one of the three poses applies.
	/// </summary>
	public virtual IEnumerator flopDead()
	{
		if (whichDirection == 1)
		{
			LeanTween.rotate(charaModel, new Vector3(0, charaModelTransform.eulerAngles.y, -90), 0.2f).setEase(LeanTweenType.easeInQuad);
			LeanTween.moveLocal(charaModel, new Vector3(0, -0.24f, -0.17f), 0.2f).setEase(LeanTweenType.easeInQuad);
		}
		if (whichDirection == 2)
		{
			LeanTween.rotate(charaModel, new Vector3(0, charaModelTransform.eulerAngles.y, -90), 0.2f).setEase(LeanTweenType.easeInQuad);
			LeanTween.moveLocal(charaModel, new Vector3(0, -0.24f, -0.13f), 0.2f).setEase(LeanTweenType.easeInQuad);
		}
		if (whichDirection == 3)
		{
			LeanTween.rotate(charaModel, new Vector3(0, charaModelTransform.eulerAngles.y, -90), 0.2f).setEase(LeanTweenType.easeInQuad);
			LeanTween.moveLocal(charaModel, new Vector3(-0.18f, -0.25f, 0), 0.2f).setEase(LeanTweenType.easeInQuad);
		}
		yield return new WaitForSeconds(0.2f);
		audioThing.PlayOneShot(flopSound);
		// Records the fallen pose as the model's rest point before camPan, so any later model
		// shake centres on it.
		charaModelTransformOriginal = charaModelTransform.localPosition;
		StartCoroutine(camPan());
	}

	/// <summary>
	/// Clears all four neighbours, the same reset done after every move.
	/// </summary>
	public virtual void emptyBlocks()
	{
		if (rightBlock != null)
		{
			rightBlock = null;
		}
		if (leftBlock != null)
		{
			leftBlock = null;
		}
		if (upBlock != null)
		{
			upBlock = null;
		}
		if (downBlock != null)
		{
			downBlock = null;
		}
	}

	/// <summary>
	/// Moves one cell right without digging. It cancels the model's running tweens first, then
	/// hops, moves and turns. Input reopens after a fixed 0.13 s instead of through waiter, so a
	/// queued recharger move is not run.
	/// </summary>
	public virtual IEnumerator rockRight()
	{
		readyAgain = false;
		whichDirection = 1;
		LeanTween.cancel(charaModel);
		if (rightBlock != null)
		{
			rightBlock = null;
		}
		if (leftBlock != null)
		{
			leftBlock = null;
		}
		if (upBlock != null)
		{
			upBlock = null;
		}
		if (downBlock != null)
		{
			downBlock = null;
		}
		moveButtonsTransform.position = buttonsStartPos;
		StartCoroutine(jump());
		LeanTween.move(chara, new Vector3(charaTransform.position.x + 1, charaTransform.position.y, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
		LeanTween.rotate(charaModel, new Vector3(0, 271, 0), time).setEase(LeanTweenType.easeOutQuad);
		yield return new WaitForSeconds(0.13f);
		readyAgain = true;
	}

	public virtual void rockDown()
	{
	}

	/// <summary>
	/// Left counterpart of rockRight, except it does not cancel the model's running tweens.
	/// </summary>
	public virtual IEnumerator rockLeft()
	{
		readyAgain = false;
		whichDirection = 2;
		if (rightBlock != null)
		{
			rightBlock = null;
		}
		if (leftBlock != null)
		{
			leftBlock = null;
		}
		if (upBlock != null)
		{
			upBlock = null;
		}
		if (downBlock != null)
		{
			downBlock = null;
		}
		moveButtonsTransform.position = buttonsStartPos;
		StartCoroutine(jump());
		LeanTween.move(chara, new Vector3(charaTransform.position.x - 1, charaTransform.position.y, charaTransform.position.z), time).setEase(LeanTweenType.easeOutQuad);
		LeanTween.rotate(charaModel, new Vector3(0, 89, 0), time).setEase(LeanTweenType.easeOutQuad);
		yield return new WaitForSeconds(0.13f);
		readyAgain = true;
	}

	/// <summary>
	/// Counts moves and plays a goat call only after more than six. From the seventh call on,
	/// Random.Range(1, 20) draws 1 to 19, so each call has a 4 in 19 chance to play one of four
	/// clips and reset the count.
	/// </summary>
	public virtual void goatCall()
	{
		goatVoice += 1;
		if (goatVoice > 6)
		{
			int goatCounter = UnityEngine.Random.Range(1, 20);
			if (goatCounter == 1)
			{
				goatAudio.PlayOneShot(goat1, amountSound);
				goatVoice = 0;
			}
			else if (goatCounter == 2)
			{
				goatAudio.PlayOneShot(goat2, amountSound);
				goatVoice = 0;
			}
			else if (goatCounter == 3)
			{
				goatAudio.PlayOneShot(goat3, amountSound);
				goatVoice = 0;
			}
			else if (goatCounter == 4)
			{
				goatAudio.PlayOneShot(goat4, amountSound);
				goatVoice = 0;
			}
		}
	}
}
