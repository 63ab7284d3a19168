using System;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	[Fact]
	public void GlobalValueKeepsItsValuesWithTheirDefaults()
	{
		Assert.Equal(0, GlobalValue.Coin);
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
		Assert.Equal(1, PlayerPrefs.GetInt("uiTpyeAppear", 5));
		Assert.True(PlayerPrefs.HasKey("videoAppear") && PlayerPrefs.HasKey("commentAppear"));
	}

	[Fact]
	public void DrawTimesAreBackdatedStoredReadBackAndKeptOnAParseFailure()
	{
		GlobalValue.ReadLastChoujiangTime();
		GlobalValue.ReadLastAutoOpenChoujiangTime();
		Assert.InRange((DateTime.Now - GlobalValue.LastChoujiangTime).TotalHours, 23.9, 24.1);
		Assert.Equal(GlobalValue.LastChoujiangTime.ToString(), PlayerPrefs.GetString("LastChoujiangTime"));
		Assert.Equal(GlobalValue.LastAutoOpenChoujiangTime.ToString(), PlayerPrefs.GetString("LastAutoOpenChoujiangTime"));

		DateTime stored = new DateTime(2026, 3, 4, 5, 6, 7);
		PlayerPrefs.SetString("LastChoujiangTime", stored.ToString());
		GlobalValue.ReadLastChoujiangTime();
		Assert.Equal(stored, GlobalValue.LastChoujiangTime);

		PlayerPrefs.SetString("LastChoujiangTime", "not a time");
		PlayerPrefs.SetString("LastAutoOpenChoujiangTime", "not a time");
		DateTime before = GlobalValue.LastAutoOpenChoujiangTime;
		GlobalValue.ReadLastChoujiangTime();
		GlobalValue.ReadLastAutoOpenChoujiangTime();
		Assert.Equal(stored, GlobalValue.LastChoujiangTime);
		Assert.Equal(before, GlobalValue.LastAutoOpenChoujiangTime);
	}

	[Fact]
	public void TheReviewRecordIsKeptAndReadBackByTheNextService()
	{
		GameObject camera = new GameObject("Main Camera");
		Service service = camera.AddComponent<Service>();
		Assert.Equal(new int[10], GlobalValue.TheRecordNumber);

		service.CallComment(2);

		GlobalValue.TheRecordNumber = null;
		new GameObject("Main Camera").AddComponent<Service>();
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 1, 0, 0, 0 }, GlobalValue.TheRecordNumber);
	}
}
