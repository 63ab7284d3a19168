/*
 * Checks GlobalValue's PlayerPrefs-backed settings and draw times, the RCCUIController touch-input
 * ramp and the level 15 cut scene. The time-based tests step the engine with Engine.Frame and
 * Engine.Run and assert on the state after known elapsed times.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SettingsTests : GameTest
{
	[Fact]
	public void GlobalValueKeepsItsValuesWithTheirDefaults()
	{
		Assert.Equal(0, GlobalValue.Coin);
		// GetNoTest_BL reads 100 while no key is stored, so that default is returned without being
		// written; Coin, by contrast, writes straight through to PlayerPrefs.
		Assert.Equal(100, GlobalValue.GetNoTest_BL);
		Assert.False(PlayerPrefs.HasKey("getNoTest_BL"));
		Assert.False(GlobalValue.AllSoundPlay);
		GlobalValue.Coin = 700;
		GlobalValue.AllSoundPlay = true;
		Assert.Equal(700, PlayerPrefs.GetInt("Coin"));
		Assert.True(GlobalValue.AllSoundPlay);

		// The three flags store their default on first read.
		Assert.Equal(0, GlobalValue.VideoAppear);
		Assert.Equal(1, GlobalValue.UITpyeAppear);
		Assert.Equal(0, GlobalValue.CommentAppear);
		// The fallback of 5 shows that uiTpyeAppear really holds a stored 1 and not a missing key.
		Assert.Equal(1, PlayerPrefs.GetInt("uiTpyeAppear", 5));
		Assert.True(PlayerPrefs.HasKey("videoAppear") && PlayerPrefs.HasKey("commentAppear"));
	}

	[Fact]
	public void DrawTimesAreBackdatedStoredReadBackAndKeptOnAParseFailure()
	{
		// With no stored times, both reads go back about a day from now and store the result as
		// text.
		GlobalValue.ReadLastChoujiangTime();
		GlobalValue.ReadLastAutoOpenChoujiangTime();
		Assert.InRange((DateTime.Now - GlobalValue.LastChoujiangTime).TotalHours, 23.9, 24.1);
		Assert.Equal(GlobalValue.LastChoujiangTime.ToString(), PlayerPrefs.GetString("LastChoujiangTime"));
		Assert.Equal(GlobalValue.LastAutoOpenChoujiangTime.ToString(), PlayerPrefs.GetString("LastAutoOpenChoujiangTime"));

		DateTime stored = new DateTime(2026, 3, 4, 5, 6, 7);
		PlayerPrefs.SetString("LastChoujiangTime", stored.ToString());
		GlobalValue.ReadLastChoujiangTime();
		Assert.Equal(stored, GlobalValue.LastChoujiangTime);

		// Text that cannot be parsed leaves both times at their previous values.
		PlayerPrefs.SetString("LastChoujiangTime", "not a time");
		PlayerPrefs.SetString("LastAutoOpenChoujiangTime", "not a time");
		DateTime before = GlobalValue.LastAutoOpenChoujiangTime;
		GlobalValue.ReadLastChoujiangTime();
		GlobalValue.ReadLastAutoOpenChoujiangTime();
		Assert.Equal(stored, GlobalValue.LastChoujiangTime);
		Assert.Equal(before, GlobalValue.LastAutoOpenChoujiangTime);
	}
	[Fact]
	public void TouchButtonRampsItsInputAndSetsTheRotateFlagWithinItsBounds()
	{
		// Worked case: with gas held and speed2 at -1.5, one 0.1 frame takes input to 0.3 without
		// setting rotate; at -1, input reaches 1 and rotate turns on. After release at 1.5, input
		// falls to 0.7 with rotate kept; at 1, input reaches 0 and rotate clears.
		RCCUIController gas = new GameObject("gas").AddComponent<RCCUIController>();
		gas.gas = true;
		RCCUIController.rotate = false;
		RCCCarControllerV2.speed2 = -1.5f;
		gas.OnPointerDown(new PointerEventData());
		Engine.Frame(0.1f);
		Assert.Equal(0.3f, gas.input, 4);
		Assert.False(RCCUIController.rotate);
		RCCCarControllerV2.speed2 = -1;
		Engine.Run(0.5f, 0.1f);
		Assert.Equal(1, gas.input);
		Assert.True(RCCUIController.rotate);

		RCCCarControllerV2.speed2 = 1.5f;
		gas.OnPointerUp(new PointerEventData());
		Engine.Frame(0.1f);
		Assert.Equal(0.7f, gas.input, 4);
		Assert.True(RCCUIController.rotate);
		RCCCarControllerV2.speed2 = 1;
		Engine.Run(0.5f, 0.1f);
		Assert.Equal(0, gas.input);
		Assert.False(RCCUIController.rotate);

		// With gas off, pressing the button leaves rotate unset.
		gas.gas = false;
		gas.OnPointerDown(new PointerEventData());
		Engine.Frame(0.1f);
		Assert.False(RCCUIController.rotate);
	}

	[Fact]
	public void Level15CutSceneShootsThenEndsAfterAboutThreeSeconds()
	{
		// Actor gives each fake enough inactive children for indices 5, 13 and 6. By 0.04 s both
		// weapons show and both effects have spawned; between 2.94 and 3.24 s, fake3's children
		// appear and the other two return to idle1.
		lvl15video video = new GameObject("video").AddComponent<lvl15video>();
		video.fake1 = Actor("fake1", 6);
		video.fake2 = Actor("fake2", 14);
		video.fake3 = Actor("fake3", 7);
		video.effect2 = Engine.Prefab("effect2");
		video.effect22 = Engine.Prefab("effect22");
		video.bulletPos = video.bulletPos2 = new GameObject("bulletPos");
		Engine.Run(0.04f);
		Assert.True(video.fake1.transform.GetChild(5).gameObject.activeSelf && video.fake2.transform.GetChild(13).gameObject.activeSelf);
		Assert.True(video.fake2.GetComponent<Animation>().IsPlaying("pistolshoot"));
		Assert.True(GameObject.Find("effect2(Clone)") && GameObject.Find("effect22(Clone)"));

		Engine.Run(2.9f);
		Assert.False(video.fake3.transform.GetChild(6).gameObject.activeSelf);
		Engine.Run(0.3f);
		Assert.True(video.fake3.transform.GetChild(6).gameObject.activeSelf && video.fake3.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(video.fake1.transform.GetChild(5).gameObject.activeSelf || video.fake2.transform.GetChild(13).gameObject.activeSelf);
		Assert.True(video.fake1.GetComponent<Animation>().IsPlaying("idle1") && video.fake2.GetComponent<Animation>().IsPlaying("idle1"));
	}

	/// <summary>
	/// Children are named by index and start inactive, so the test can see each one the cut scene
	/// turns on.
	/// </summary>
	static GameObject Actor(string name, int children)
	{
		GameObject actor = new GameObject(name);
		actor.AddComponent<Animation>();
		for (int i = 0; i < children; i++)
		{
			GameObject child = new GameObject(name + i);
			child.transform.SetParent(actor.transform);
			child.SetActive(false);
		}
		return actor;
	}
}
