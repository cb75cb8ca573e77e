using System.Linq;
using UnityEngine;
using Xunit;

public class SmallScriptTests : Play
{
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
		Assert.True(music.activeInHierarchy);
		Engine.LoadLevel("Level 5");
		Engine.Frame();
		Assert.True(music == null);

		music = Music(true);
		Engine.Frame();
		Engine.LoadLevel("Scene - Farm");
		Engine.Run(0.25f);
		Assert.True(music != null && music.GetComponent<AudioSource>().volume < 1);
		Engine.Run(1);
		Assert.True(music == null);

		music = Music(true);
		Engine.Frame();
		Engine.LoadLevel("Level 2");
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
		for (int i = 0; i < keys.Length; i++)
			PlayerPrefs.SetInt(keys[i], 10 + i);
		var texts = Enumerable.Range(1, 12).Select(i =>
		{
			var label = new GameObject("Stat " + i);
			label.AddComponent<Stats>().whichOne = i;
			return label.AddComponent<TypogenicText>();
		}).ToList();
		Engine.Frame();
		Engine.Frame();
		for (int i = 0; i < keys.Length; i++)
			Assert.Equal((10 + i).ToString(), texts[i].Text);
		Assert.Equal("33", texts[11].Text);
		Assert.True(texts[0].GetComponent<Stats>() == null);
	}
}
