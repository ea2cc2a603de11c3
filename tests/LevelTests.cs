/*
 * Plays each level through Host and checks the result. Every test builds its scene by replaying a
 * named section of play.txt, or loading one, stopping just before a chosen command. It then
 * asserts on sprite names, sprite alpha, positions, GameManager fields, the saved "Level"
 * preference and the index of the level loaded.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Each level played through the example host with the commands of example/play.txt.</summary>
public class LevelTests
{
	public LevelTests()
	{
		// Handing level loading to Host.Load lets "load" and button actions build a scene's
		// objects. Resetting "Level" to 0 keeps a value saved by one test from leaking into the
		// next.
		Engine.Loader = Host.Load;
		PlayerPrefs.SetInt("Level", 0);
	}

	/// <summary>Runs the part of play.txt under "# scene", up to the command "until".</summary>
	static void Play(string scene, string until)
	{
		string section = "";
		foreach (string line in File.ReadAllLines("play.txt"))
		{
			// A header such as "# Scene3: ..." sets the section to the text before the colon,
			// "Scene3".
			if (line.StartsWith("# ")) section = line.Substring(2).Split(':')[0];
			else if (section == scene && line == until) return;
			else if (section == scene) Host.Run(line);
		}
	}

	static string Sprite(string name)
	{
		return GameObject.Find(name).GetComponent<tk2dSprite>().spriteName;
	}

	static float Alpha(string name)
	{
		return GameObject.Find(name).GetComponent<tk2dSprite>().color.a;
	}

	static void NextButtonLoadsTheMenuWithLevel(int level)
	{
		Host.Run("click NextBtn");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(level, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void Scene3PlaysToItsNextButton()
	{
		// Stopping before "click NextBtn" leaves that click to NextButtonLoadsTheMenuWithLevel,
		// which checks that level 1 loads and Level is saved.
		Play("Scene3", "click NextBtn");
		Assert.Equal("jeep-bonat-open", Sprite("Jeep"));
		Assert.Equal("jeep-petrol-tank-open", Sprite("JeepPetrol"));
		NextButtonLoadsTheMenuWithLevel(2);
	}

	[Fact]
	public void Scene3CleanerOutsideItsAreaLeavesTheOilAndEscapeLeaves()
	{
		Play("Scene3", "drag Cleaner 1 -2 105");
		Host.Run("drag Cleaner 5 5 105");
		Host.Wait(1f);
		Assert.Equal(1f, Alpha("FlorOil"));
		// Push keeping x 0 shows that the oil step never completed.
		Assert.Equal(0f, GameObject.Find("Push").transform.position.x);
		Host.Run("key escape");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Scene4PlaysToItsNextButton()
	{
		Play("Scene4", "click NextBtn");
		Assert.Equal("glass-repair", Sprite("GlassDameg"));
		Assert.Equal("car-back-light-repair", Sprite("JeepBackLight"));
		Assert.Equal("car-body-repair", Sprite("Jeep"));
		NextButtonLoadsTheMenuWithLevel(3);
	}

	[Fact]
	public void Scene5KeepsThePaintAndRimChosen()
	{
		Play("Scene5", "click NextBtn");
		Assert.Equal("jeep-paint-green", Sprite("Jeep1"));
		Assert.Equal("rim2", Sprite("Rimc1"));
		Assert.Equal(3, GameManager.Instance.PaintNum);
		Assert.Equal(2, GameManager.Instance.TyerNum);
		NextButtonLoadsTheMenuWithLevel(4);
	}

	[Fact]
	public void Scene5PaintDoesNothingBeforeTheSanding()
	{
		Play("Scene5", "click Sand");
		Host.Run("click Paint");
		Host.Wait(1f);
		Assert.Equal(0f, GameObject.Find("PaintPop").transform.position.y);
		Assert.False(GameObject.Find("ClickSound").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Scene6ShowsThePaintChosenAndWashesToItsNextButton()
	{
		// Scene6 reads the paint and rim that Scene5 stored in GameManager, so Scene5 is replayed
		// in full first.
		Play("Scene5", null);
		Play("Scene6", "click NextBtn");
		Assert.Equal("jeep-paint-green", Sprite("Jeep1"));
		Assert.Equal("rim2", Sprite("Rimc2"));
		Assert.True(GameManager.Instance.clothclean);
		Assert.True(Alpha("Spot2") <= 0f);
		Host.Run("click NextBtn");
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void Scene7TheJeepArrivesItsTyresStopAndHomeLeaves()
	{
		Host.Run("load 6");
		Play("Scene7", "click Rate");
		// The trailing 4 compares only to four decimal places.
		Assert.Equal(-0.405097f, GameObject.Find("Jeep1").transform.position.x, 4);
		Transform tyre = GameObject.Find("Tyer1").transform;
		float angle = tyre.eulerAngles.z;
		Host.Wait(1f);
		// A nonzero angle shows the tyres turned. An equal angle one second later shows they have
		// stopped.
		Assert.True(angle > 0f && angle < 360f);
		Assert.Equal(angle, tyre.eulerAngles.z);
		Host.Run("click Home");
		Assert.Equal(0, Application.loadedLevel);
	}
}
