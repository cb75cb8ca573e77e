/*
 * Plays out the block triggers for water, lava, pipes and cake. Most tests build the farm with
 * Farm(), walk the goat with Step, and let time pass with Engine.Frame or Engine.Run. They then
 * read counters, tags, layers, positions and log counts. Static switches such as
 * WaterPhysics.waterCount are set directly by the tests before the step that reads them.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class BlockTests : Play
{
	[Fact]
	public void WaterBreaksWhenTheGoatLeavesAndComesBackWhenEnabled()
	{
		Farm();
		var water = Find("Water");
		// With waterCount at 1, leaving the water does not break it, so waterKilled stays 0. Only
		// the later exit, with the count at 0, breaks it.
		WaterPhysics.waterCount = 1;
		Step("down");
		Step("right");
		Step("right");
		Step("left");
		Assert.Equal((0, "Water"), (MainScript.waterKilled, water.tag));
		WaterPhysics.waterCount = 0;
		Step("right");
		Step("left");
		Assert.Equal(1, MainScript.waterKilled);
		Assert.Equal(1, Logged("Water Trigger plays splash"));
		// Broken water is parked at z 10 on layer 11 with tag allDone2 and is switched off after
		// 1.5 seconds. Switching it back on restores x 2, y -1, z 0, layer 16 and the Water tag.
		Assert.Equal((10f, 11, "allDone2"), (water.transform.position.z, water.layer, water.tag));
		Assert.True(Find("Water Dummy(Clone)") != null && Find("Water Splash") != null);
		Engine.Run(1.5f);
		Assert.False(water.activeSelf);
		water.SetActive(true);
		Assert.Equal((2f, -1f, 0f, 16, "Water"), (water.transform.position.x, water.transform.position.y, water.transform.position.z, water.layer, water.tag));
		Assert.True(Find("Water Splash") == null);
	}

	[Fact]
	public void LavaKillsTheGoatThatWalksIn()
	{
		Farm();
		Step("down");
		Step("left");
		Step("left");
		Assert.True(MainScript.dead);
		// A second later the death is counted in lavaDeath, the model lies at -90 on z, and
		// Burning is a child of the goat at x 30.
		Engine.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("lavaDeath"));
		Assert.Equal(1, Logged("Lava Trigger plays burn"));
		Assert.Equal(-90, MainScript.charaModel.transform.eulerAngles.z);
		var burning = Find("Burning").transform;
		Assert.True(burning.parent == MainScript.charaTransform);
		Assert.Equal(30f, burning.position.x);
	}

	[Fact]
	public void LavaSparesTheGoatWhileWaterIsActiveOrAtTheTopAndBreaksOnceWhenLeft()
	{
		Farm();
		// Active water lets the goat stand in lava. Leaving parks the lava at z 10, layer 11, tag
		// allDone, and going in and out again plays no second splash.
		WaterPhysics.waterCount = 1;
		Step("down");
		Step("left");
		Step("left");
		Assert.False(MainScript.dead);
		var lava = Find("Lava");
		Step("right");
		Assert.Equal((10f, 11, "allDone"), (lava.transform.position.z, lava.layer, lava.tag));
		Step("left");
		Step("right");
		Assert.Equal(1, Logged("Lava Trigger plays splash"));
		Engine.Run(6);
		Assert.True(lava == null && Find("Lava Trigger") == null);

		Engine.Log.Clear();
		Farm();
		WaterPhysics.waterCount = 0;
		// topOne on the trigger spares the goat even with waterCount at 0, and no Lava Trigger
		// sound is logged.
		Find("Lava Trigger").GetComponent<WaterBreak>().topOne = true;
		Step("down");
		Step("left");
		Step("left");
		Step("right");
		Assert.False(MainScript.dead);
		Assert.Equal(0, Logged("Lava Trigger plays"));
	}

	[Fact]
	public void APipeOrWaterOnLavaOrGoAwayAtTheEdgesSwapsInAPlainCube()
	{
		Farm();
		GameObject water = Find("Water"), lava = Find("Lava"), waterTrigger = Find("Water Trigger");
		// One frame with a Rigidbody pipe at (2, -1) and a Water-tagged flood at (-2, -1) switches
		// off both farm blocks. Destroying the pipe then puts a Cube(Clone) at its place under
		// Blocks.
		var pipe = Box(Make("Pipe", null, 2, -1));
		pipe.tag = "Pipe";
		pipe.AddComponent<Rigidbody>();
		var flood = Box(Make("Flood", null, -2, -1));
		flood.tag = "Water";
		flood.AddComponent<Rigidbody>();
		Engine.Frame();
		Assert.False(water.activeSelf || lava.activeSelf);
		Object.Destroy(pipe);
		Engine.Frame();
		var cube = Find("Cube(Clone)");
		Assert.Equal((2f, -1f, "Blocks"), (cube.transform.position.x, cube.transform.position.y, cube.transform.parent.name));
		water.SetActive(true);
		// goAway leaves the water on until bottomOne is set on its trigger.
		waterTrigger.SendMessage("goAway");
		Assert.True(water.activeSelf);
		waterTrigger.GetComponent<WaterBreak>().bottomOne = true;
		waterTrigger.SendMessage("goAway");
		Assert.False(water.activeSelf);
	}

	[Fact]
	public void TouchingACakeLeavesCrumbsAndRemovesItButNotWhenDead()
	{
		// Built by hand: the Chara-tagged goat starts at x 8, clear of the cake at x 5.
		var crumbs = Make("Crumbs", null, 0, 5);
		var cake = Make("Cake", null, 5, 0);
		Box(Make("Cake Trigger", cake.transform), 1, 1, 1, true).AddComponent<CakeBreak>().littleCubes = crumbs;
		var goat = Box(Make("Goat", null, 8, 0));
		goat.tag = "Chara";
		goat.AddComponent<Rigidbody>();
		Engine.Frame();
		MainScript.dead = true;
		goat.transform.position = new Vector3(5, 0, 0);
		Engine.Frame();
		Assert.True(cake != null && Find("Crumbs(Clone)") == null);
		// The goat leaves before it comes back alive, so that visit is a new entry. Only that
		// entry removes the cake and leaves crumbs at x 5.
		goat.transform.position = new Vector3(8, 0, 0);
		Engine.Frame();
		MainScript.dead = false;
		goat.transform.position = new Vector3(5, 0, 0);
		Engine.Frame();
		Assert.True(cake == null);
		Assert.Equal(5, Find("Crumbs(Clone)").transform.position.x);
	}
}
