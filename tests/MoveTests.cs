/*
 * Checks how the goat moves on the farm: keys through Step, drags and taps on the move buttons for
 * play style 0, and the tap buttons for styles 1 and 2. Positions are read from Chara after each
 * step.
 */
using UnityEngine;
using Xunit;

public class MoveTests : Play
{
	[Fact]
	public void KeysDigDownAndSidewaysOneCellAtATime()
	{
		var main = Farm();
		var below = MainScript.downBlock;
		Step("down");
		Assert.Equal((0f, -1f), (Chara.x, Chara.y));
		Assert.False(below.activeSelf);
		Assert.True(MainScript.startRound);
		Step("left");
		Step("right");
		Step("down");
		Assert.Equal((0f, -2f), (Chara.x, Chara.y));
		Assert.Equal((1, 1, 1), (main.blocksDug, MainScript.coins, MainScript.cakesGot));
	}

	[Fact]
	public void RocksFallingAndBrokenBlocksStopAMove()
	{
		var main = Farm();
		Step("down");
		Step("down");
		Step("down");
		Assert.Equal(-2, Chara.y);
		Assert.Equal(1, Logged("SendMessage breaker has no receiver!"));
		// A downward velocity refuses the step right, and the step is allowed again once the
		// velocity is back at 0.
		MainScript.rigidBod.velocity = new Vector3(0, -1, 0);
		Step("right");
		Assert.Equal(0, Chara.x);
		MainScript.rigidBod.velocity = new Vector3(0, 0, 0);
		Step("right");
		// A block below tagged BrokenBlock keeps the goat at y -2.
		MainScript.downBlock.tag = "BrokenBlock";
		Step("down");
		Assert.Equal((1f, -2f), (Chara.x, Chara.y));
	}

	[Fact]
	public void PlayStyleZeroMovesByDraggingOntoAButtonAndDigsOnAReleaseOnCenter()
	{
		var main = Farm();
		// Pressing brings the move buttons to the touch point; dragging one unit right and
		// releasing steps the goat right.
		Press(0, -3);
		Assert.Equal((0f, -3f), (main.moveButtonsTransform.position.x, main.moveButtonsTransform.position.y));
		Move(1, -3);
		Release();
		Engine.Run(0.3f);
		Assert.Equal((1f, 0f), (Chara.x, Chara.y));
		Tap(0, -3);
		Engine.Run(0.3f);
		Assert.Equal((1f, -1f), (Chara.x, Chara.y));
		Assert.Equal(1, main.blocksDug);
	}

	[Fact]
	public void PlayStyleTwoMovesByTappingTheTapButtons()
	{
		Farm(() => PlayerPrefs.SetInt("PlayStyle", 2));
		Tap(0, -3.6f);
		Engine.Run(0.3f);
		Tap(1.2f, -3.6f);
		Engine.Run(0.3f);
		Assert.Equal(0.17f, Find("TapMoveRight").transform.localScale.x);
		Assert.Equal((1f, -1f), (Chara.x, Chara.y));
	}

	[Fact]
	public void ADownReleaseDuringTheCooldownIsDugWhenItEnds()
	{
		var main = Farm(() => PlayerPrefs.SetInt("PlayStyle", 1));
		Tap(1.2f, -3.6f);
		Engine.Run(0.3f);
		// The second tap comes during the cooldown and is held in recharger. With the third tap,
		// the goat makes three digs from y 0 and ends at y -3.
		Tap(0, -3.6f);
		Tap(0, -3.6f);
		Assert.Equal("down", main.recharger);
		Engine.Run(0.17f);
		Tap(0, -3.6f);
		Engine.Run(0.5f);
		Assert.Equal((1f, -3f), (Chara.x, Chara.y));
	}
}
