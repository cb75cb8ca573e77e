/*
 * Checks the round logic in MainScript: coins, cakes and food, dug blocks and their effects, death
 * by hunger, depth score and high-score markers, quests, water physics, shakes, bleats and forced
 * messages. Settings go in through the PlayerPrefs callback of Farm. Static MainScript fields are
 * set directly to put the round in a given state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : Play
{
	[Fact]
	public void ACoinCountsShowsItsLabelsAndTakesTheNextEffectOfTheRing()
	{
		var main = Farm();
		Step("down");
		// With the counter at 6, the next coin uses effect 6 and the counter wraps back to 0.
		main.coinParticleCounter = 6;
		Step("down");
		Assert.Equal(1, MainScript.coins);
		Assert.All(main.coins2, label => Assert.Equal("1", label.text));
		Assert.True(main.coinParticleNew[6].gameObject.activeSelf && main.glassNew[0].gameObject.activeSelf);
		Assert.Equal((0f, -2f), (main.coinParticleNew[6].position.x, main.coinParticleNew[6].position.y));
		Assert.Equal(0, main.coinParticleCounter);
		Assert.Equal(1, main.blocksDug);
	}

	[Fact]
	public void ACakeAddsFoodUpToTheCap()
	{
		var main = Farm();
		var cake = Find("Cake");
		var copy = (GameObject)Object.Instantiate(cake, cake.transform.position, Quaternion.identity);
		// Each cake adds 2.5 up to 10: 5 becomes 7.5, then 10.
		MainScript.lifeTimer = 5;
		main.StartCoroutine(main.Destroyer(cake));
		Assert.Equal(7.5f, MainScript.lifeTimer);
		main.StartCoroutine(main.Destroyer(copy));
		Assert.Equal((10f, 2), (MainScript.lifeTimer, MainScript.cakesGot));
		main = Farm(() => PlayerPrefs.SetInt("EasyMode", 1));
		// In easy mode a cake adds 2.75 up to 15: 10 becomes 12.75, and 12.75 + 2.75 = 15.5 is cut
		// to 15.
		MainScript.lifeTimer = 10;
		main.StartCoroutine(main.Destroyer(cake));
		Assert.Equal(12.75f, MainScript.lifeTimer);
		main.StartCoroutine(main.Destroyer(cake));
		Assert.Equal(15f, MainScript.lifeTimer);
	}

	[Fact]
	public void ADugBlockSplashesForTheSavedEnvironmentAndLeaves()
	{
		var main = Farm(() => PlayerPrefs.SetInt("whichRow", 2));
		// Row 2 fills the pool with 15 Arctic splash clones under the splash holder.
		Assert.Equal(15, main.pixelSplashNew.Count(t => t.name == "Pixel Splash Arctic(Clone)" && t.parent == main.pixelSplashHolder));
		var block = MainScript.downBlock;
		Key("down");
		// While being dug, the block is pulled to z -10. After 0.1 seconds it is switched off and
		// put back at z 0.
		Assert.Equal(-10, block.transform.position.z);
		Assert.True(main.pixelSplashNew[0].gameObject.activeSelf);
		Assert.Equal(1, Logged("Main Camera plays snow"));
		Assert.Equal(1, main.blocksDug);
		Engine.Run(0.1f);
		Assert.False(block.activeSelf);
		Assert.Equal(0, block.transform.position.z);
		var dummy = Find("Block");
		// A Dummy-tagged block is switched off without counting as dug or playing a sound.
		dummy.tag = "Dummy";
		main.StartCoroutine(main.Destroyer(dummy));
		Engine.Run(0.1f);
		Assert.Equal((false, 1, 1), (dummy.activeSelf, main.blocksDug, Logged("Main Camera plays")));
	}

	[Fact]
	public void WhenTheFoodRunsOutTheGoatFlopsAndTheRoundEnds()
	{
		var main = Farm(() => PlayerPrefs.SetInt("totalCakes", 3));
		Step("down");
		Step("right");
		var below = MainScript.downBlock;
		// Within 9.5 seconds the food runs out, the goat dies and foodDeath becomes 1. A check one
		// second later shows it is not counted twice.
		Engine.Run(9.5f);
		Assert.True(MainScript.dead);
		Assert.Equal(1, PlayerPrefs.GetInt("foodDeath"));
		Assert.Equal(0, main.lifeBarTransform.localScale.x);
		// Frames run one by one until the XP bar appears. By then the stats are saved and the move
		// buttons are hidden.
		while (!main.XPBar.activeSelf)
			Engine.Frame();
		Assert.Equal(-90, MainScript.charaModel.transform.eulerAngles.z);
		Assert.Equal((2, 3), (PlayerPrefs.GetInt("stats-BlocksDug"), PlayerPrefs.GetInt("totalCakes")));
		Assert.False(main.moveButtons.activeSelf);
		Engine.Run(0.15f);
		// The pause button is part-way through shrinking after 0.15 seconds and is gone 0.2
		// seconds later.
		Assert.InRange(main.pause.localScale.x, 0.01f, 0.99f);
		Engine.Run(0.2f);
		Assert.True(Find("Pause") == null);
		Assert.True(MainScript.noMoreMovement);
		Assert.True(MainScript.charaTransform.parent == below.transform);
		Engine.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("foodDeath"));
		// Movement stays locked after the round ends, so the step left keeps x at 1.
		Step("left");
		Assert.Equal(1, Chara.x);
	}

	[Fact]
	public void DepthScoresAndEachHighScoreMarkerFiresOnce()
	{
		// With a saved high score of 8, at score 3 highScorer3 is gone but highScorer2 is not. By
		// 10 all markers are gone, and each of the four sounds has played exactly once.
		var main = Farm(() => PlayerPrefs.SetInt("HighScore", 8));
		Step("right");
		Step("down");
		Step("down");
		Assert.Equal(3, main.score);
		Assert.True(main.highScorer3 == null && main.highScorer2 != null);
		for (int i = 0; i < 7; i++)
			Step("down");
		Assert.Equal((10, 10), (main.score, LevelScript.passedScore));
		Assert.All(main.score2, label => Assert.Equal("10", label.text));
		Assert.True(main.highScorer == null && main.highScorer2 == null && main.highScorer4 == null);
		Assert.Equal(4, Enumerable.Range(1, 4).Count(i => Logged("plays highScoreSound" + i) == 1));
		Assert.True(Find("High Score Flag(Clone)") != null);
	}

	[Fact]
	public void TheQuestBarStepsTowardTheCountAndCompletesOnce()
	{
		var main = Farm(() => PlayerPrefs.SetInt("currentLevel", 3));
		MainScript.questType = 1;
		MainScript.totalAmountQuest = 2;
		Step("down");
		// One of two blocks fills half of the 0.984 full width: 0.5 × 0.984 = 0.492.
		Assert.Equal(0.492f, main.questBarTransform.localScale.x, 3);
		Step("left");
		Assert.False(MainScript.questComplete);
		Step("down");
		Engine.Run(1);
		Assert.True(MainScript.questComplete && main.questConfetti.activeSelf);
		Assert.Equal(1, Logged("plays questDone at 2"));
	}

	[Fact]
	public void EachQuestTypeFollowsItsOwnCount()
	{
		var main = Farm(() => PlayerPrefs.SetInt("currentLevel", 3));
		MainScript.startRound = true;
		MainScript.totalAmountQuest = 5;
		// Types 1 to 6 read, in order: blocks dug, coins, cakes, water killed, rocks smashed and
		// cracks cracked. Type 7 reads none of these and is expected to give 1.
		var counts = new System.Action<int>[] { n => main.blocksDug = n, n => MainScript.coins = n, n => MainScript.cakesGot = n, n => MainScript.waterKilled = n, n => MainScript.rocksSmashed = n, n => MainScript.cracksCracked = n };
		for (int type = 1; type <= 7; type++)
		{
			MainScript.questType = type;
			main.amountQuest = 0;
			if (type <= 6)
				counts[type - 1](2);
			Engine.Run(0.1f);
			Assert.Equal(type <= 6 ? 2 : 1, main.amountQuest);
			// Each counter goes back to 0, so the next type sees only its own count.
			if (type <= 6)
				counts[type - 1](0);
		}
	}

	[Fact]
	public void NoQuestBelowLevelThreeOrInEasyMode()
	{
		// The quest is set before Farm, yet at level 2 a dig still leaves amountQuest at 0.
		MainScript.questType = 7;
		MainScript.totalAmountQuest = 2;
		var main = Farm(() => PlayerPrefs.SetInt("currentLevel", 2));
		Step("down");
		Assert.Equal(0, main.amountQuest);
		main = Farm(() => PlayerPrefs.SetInt("EasyMode", 1));
		Assert.Equal(15, MainScript.lifeTimer);
		Assert.Equal((true, true, false), (main.easyModeBanner.activeSelf, main.easyModeBannerPauseOn.activeSelf, main.easyModeBannerPauseOff.activeSelf));
		Assert.True(Find("Quest") == null);
		Step("down");
		Assert.Equal(0, main.amountQuest);
		// The easy-mode life bar scales as lifeTimer / 15 × 0.984, so a full 15 gives 0.984.
		Assert.Equal(MainScript.lifeTimer / 15 * 0.984f, main.lifeBarTransform.localScale.x, 4);
	}

	[Fact]
	public void WaterHoldsTheFallAndTheModelTiltsWithIt()
	{
		Farm();
		MainScript.rigidBod.velocity = new Vector3(0, -2, 0);
		// killGravity slows a fall of -2 to -0.75. killGravity2 slows it to -0.1 and tilts the
		// model to -0.5 on x.
		WaterPhysics.killGravity = true;
		Engine.Frame();
		Assert.Equal(-0.75f, MainScript.rigidBod.velocity.y);
		WaterPhysics.killGravity2 = true;
		Engine.Frame();
		Assert.Equal(-0.1f, MainScript.rigidBod.velocity.y);
		Assert.Equal(-0.5f, MainScript.charaModel.transform.localEulerAngles.x, 4);
	}

	[Fact]
	public void ShakesRunOnlyWhileUnpaused()
	{
		var main = Farm();
		var camera = MainScript.camTransform;
		MainScript.originalPosCam = camera.position;
		MainScript.shakeAmount = 0.1f;
		MainScript.shakeAmount4 = 0.05f;
		// At a time scale of 0.05 neither shake moves anything, and the camera stays at (0, -1).
		// Back at 1, both the model and the camera move.
		Time.timeScale = 0.05f;
		Engine.Frame();
		Assert.Equal((0f, -1f), (camera.position.x, camera.position.y));
		Assert.Equal(0, MainScript.charaModel.transform.localPosition.x);
		Time.timeScale = 1;
		Engine.Frame();
		Assert.NotEqual(0, MainScript.charaModel.transform.localPosition.x);
		Assert.NotEqual(0, camera.position.x);
	}

	[Fact]
	public void AfterSixMovesABleatMayPlayQuieterForAnimalFive()
	{
		var main = Farm(() => PlayerPrefs.SetInt("Animal", 5));
		MainScript.goat1 = MainScript.goat2 = MainScript.goat3 = MainScript.goat4 = new AudioClip { name = "bleat" };
		for (int i = 0; i < 6; i++)
			main.goatCall();
		Assert.Equal(0, Logged("bleat"));
		// The call is repeated up to 100 more times until a bleat is logged. For animal 5 it plays
		// at 0.25, and goatVoice ends at 0.
		for (int i = 0; i < 100 && Logged("bleat") == 0; i++)
			main.goatCall();
		Assert.Equal(1, Logged("CHARA plays bleat at 0.25"));
		Assert.Equal(0, main.goatVoice);
	}

	[Fact]
	public void ForcedStepsFlopAndTheOtherReceivers()
	{
		var main = Farm();
		// rockRight clears readyAgain and sets it again once the forced step is done, 0.2 seconds
		// later.
		main.SendMessage("rockRight");
		Assert.False(main.readyAgain);
		Engine.Run(0.2f);
		Assert.Equal((1f, true), (Chara.x, main.readyAgain));
		main.SendMessage("rockLeft");
		Engine.Run(0.2f);
		Assert.Equal((0f, 2), (Chara.x, main.whichDirection));
		main.SendMessage("emptyBlocks");
		Assert.True(MainScript.rightBlock == null && MainScript.leftBlock == null && MainScript.downBlock == null);
		main.SendMessage("backBarMover");
		Assert.True(main.backBar.transform.parent == null);
		MainScript.charaTransform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		main.SendMessage("fix");
		Engine.Run(0.2f);
		Assert.Equal((1f, true), (MainScript.charaTransform.localScale.x, main.readyAgain));
		main.SendMessage("flopDead");
		Engine.Run(0.25f);
		Assert.Equal((-0.24f, -0.13f), (MainScript.charaModel.transform.localPosition.y, MainScript.charaModel.transform.localPosition.z));
		// hurr2 ends in a load of the Unlock scene, which is seen only through the log line.
		main.SendMessage("hurr2");
		Engine.Run(0.25f);
		Assert.Equal(1, Logged("Scene 'Unlock' couldn't be loaded"));
	}
}
