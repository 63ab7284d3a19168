/*
 * Exercises the Service component, which turns the game's requests into calls on GameActivity and
 * turns the answers into coins, health, car lives or stored settings. Tests load a level to get
 * the service and use the activity's test hooks to answer payments or owe an order. They then
 * assert on GlobalValue, PlayerPrefs and the ordered Activity.Calls list, whose first two entries
 * come from the service's Awake.
 */
using System;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	[Fact]
	public void AwakeLoadsTheRecordsGivesFirstRunStarsAndAsksForTheButtons()
	{
		// The saved record array is expected in GlobalValue after Awake; the second load with Star
		// set to 7 shows that Awake leaves an existing star count alone.
		PlayerPrefsExtend.SetIntArray("TheRecordNumber", new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 2 });
		Time.timeScale = 0;
		Level();
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 2 }, GlobalValue.TheRecordNumber);
		Assert.Equal(50, GlobalValue.Star);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { "get_Show_Video_Button()", "get_Show_Cm_Button()" }, Activity.Calls);

		GlobalValue.Star = 7;
		Level();
		Assert.Equal(7, GlobalValue.Star);
	}

	[Fact]
	public void PaidOrdersAddTheirCoinsAndTheFirstHidesItsBuyButton()
	{
		Service service = Level().service;
		// Buy1 is nested under Canvas/MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1 so
		// that the first paid order can find it and hide it.
		GameObject buy1 = new GameObject("Buy1");
		Transform parent = GameObject.Find("Canvas").transform;
		foreach (string name in new[] { "MainMenuBackground", "Shop", "MainMenuShop(Clone)", "Commodity1" })
		{
			GameObject step = new GameObject(name);
			step.transform.SetParent(parent);
			parent = step.transform;
		}
		buy1.transform.SetParent(parent);
		Activity.AnswerPaidForTest();
		// With payment answered, orders 1 to 5 add 500, 1000, 5000, 10000 and 20000 coins and
		// order 9 adds none; the last order reaches the SDK as SDKPay(6, 9).
		foreach ((Action<int> pay, int coins) in new (Action<int>, int)[] { (service.CallPay1, 500), (service.CallPay2, 1000), (service.CallPay3, 5000), (service.CallPay4, 10000), (service.CallPay5, 20000), (service.CallPay9, 0) })
		{
			int before = GlobalValue.Coin;
			pay(6);
			Assert.Equal(before + coins, GlobalValue.Coin);
		}
		Assert.Equal("SDKPay(6, 9)", Activity.Calls[^1]);
		Assert.False(buy1.activeSelf);
		// Order 1 also sets the first slot of the stored TheRecordNumber array to 1.
		Assert.Equal(1, PlayerPrefsExtend.GetIntArray("TheRecordNumber", 0, 10)[0]);
	}

	[Fact]
	public void UnpaidOrdersAddNothingAndAnOwedOrderIsDelivered()
	{
		Service service = Level().service;
		// Without an answered payment, order 4 adds nothing and CallBudan finds nothing owed; once
		// order 3 is owed, CallBudan delivers its 5000 coins.
		service.CallPay4(0);
		service.CallBudan();
		Assert.Equal(0, GlobalValue.Coin);
		Activity.OweOrderForTest(3);
		service.CallBudan();
		Assert.Equal(5000, GlobalValue.Coin);
	}

	[Fact]
	public void RewardedVideosHealReviveAndGiveTheCarItsLivesBack()
	{
		LevelScene s = Level();
		// Video 1 heals; video 2 heals, hides the death offer and restarts time; video 3 restores
		// the current car's lives.
		TimeController.playerMinHealt = 0.5f;
		s.service.CallVideo(1);
		Assert.Equal(1, TimeController.playerMinHealt);

		TimeController.playerMinHealt = 0.5f;
		Time.timeScale = 0;
		s.service.CallVideo(2);
		Assert.Equal(1, TimeController.playerMinHealt);
		Assert.False(s.timeController.DeathHealtVideo.activeSelf);
		Assert.Equal(1, Time.timeScale);

		GameObject offer = GameObject.Find("Canvas").transform.Find("CarDeathHealtVideo").gameObject;
		for (int car = 1; car <= 7; car++)
		{
			// Car 1's detector class is VehicleCollisionDetecter with no suffix and the others
			// carry their number; dynamic lets the loop set playerLife and lifeCount on whichever
			// type loads. GameDialogs.CarID picks the detector that video 3 refills to 5 lives
			// with all five life objects shown.
			dynamic detecter = new GameObject("car").AddComponent(Type.GetType("VehicleCollisionDetecter" + (car == 1 ? "" : car.ToString()) + ", Game"));
			GameObject[] lives = { new GameObject("life"), new GameObject("life"), new GameObject("life"), new GameObject("life"), new GameObject("life") };
			Array.ForEach(lives, life => life.SetActive(false));
			detecter.playerLife = lives;
			detecter.lifeCount = 1;
			offer.SetActive(true);
			Time.timeScale = 0;
			GameDialogs.CarID = car;
			s.service.CallVideo(3);
			Assert.Equal(5, (int)detecter.lifeCount);
			Assert.All(lives, life => Assert.True(life.activeSelf));
			Assert.False(offer.activeSelf);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void ReviewsGiveCoinsOrARecordKeptForTheNextServiceAndAskForTheButtonAgain()
	{
		Service service = Level().service;
		// A fresh level starts with ten zero records. Comment 1 gives 5000 coins, and each comment
		// dialog is followed by a new get_Show_Cm_Button() request.
		Assert.Equal(new int[10], GlobalValue.TheRecordNumber);
		service.CallComment(1);
		Assert.Equal(5000, GlobalValue.Coin);
		service.CallComment(2);
		Assert.Equal(new[] { "show_Cm_Dialog(1)", "get_Show_Cm_Button()", "show_Cm_Dialog(2)", "get_Show_Cm_Button()" }, Activity.Calls.GetRange(2, 4));

		// Clearing the in-memory array and loading again shows that comment 2 stored a 1 at index
		// 6, which Awake reads back.
		GlobalValue.TheRecordNumber = null;
		Level();
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 1, 0, 0, 0 }, GlobalValue.TheRecordNumber);
	}

	[Fact]
	public void CodeExchangeOpensTheDialogAndItsTenCodesGiveCoins()
	{
		Service service = Level().service;
		service.CallCdkey();
		Assert.Contains("show_Ex_Dialog()", Activity.Calls);
		Assert.Equal(0, GlobalValue.Coin);
		// Code n is worth 500 times n coins, so codes 1 to 10 add 500 up to 5000 each, 27500 in
		// all.
		for (int code = 1; code <= 10; code++)
		{
			int before = GlobalValue.Coin;
			service.GetEx_ID(code.ToString());
			Assert.Equal(before + 500 * code, GlobalValue.Coin);
		}
	}

	[Fact]
	public void RemoteSettingsAreStoredFromTheActivitysAnswers()
	{
		Service service = Level().service;
		// Each answer is distinct, so a swapped mapping between an answer and its GlobalValue
		// field would fail the final comparison.
		Activity.VideoButton = 0;
		Activity.CommentButton = 2;
		Activity.NoTestRatio = 40;
		Activity.AdsLevel = 3;
		Activity.UIType = 2;
		service.CallVideoAppeared();
		service.CallCommentAppeared();
		service.CallGetNoTest_BL();
		service.CallShowAdsLevel();
		service.CallUIType();
		Assert.Equal(new[] { 0, 2, 40, 3, 2 }, new[] { GlobalValue.VideoAppear, GlobalValue.CommentAppear, GlobalValue.GetNoTest_BL, GlobalValue.GetShowAdsLevel, GlobalValue.UITpyeAppear });
	}

	[Fact]
	public void DeviceCallsReachTheActivityAndExitOnlyFromTheMenu()
	{
		Service service = Level().service;
		Activity.Calls.Clear();
		service.SharkPhone();
		service.CallShowAds();
		service.CallShowToast("saved");
		service.OpenMoreGame();
		service.CallInMenu();
		service.CallInGame();
		// GameExit records nothing from within a level; only after Engine.Load(0), on a new
		// Service attached to a Main Camera, does it record gameExit().
		service.GameExit();
		Assert.Equal(new[] { "show_Phone_Vibrator()", "show_Inter_Ad()", "showToast(saved)", "JD_MoreGame()", "in_Maps_Screen()", "in_Game_Screen()" }, Activity.Calls);
		service.OpenInfo();
		Assert.True(GameObject.Find("Canvas/Information"));

		Engine.Load(0);
		new GameObject("Main Camera").AddComponent<Service>().GameExit();
		Assert.Equal("gameExit()", Activity.Calls[^1]);
	}
}
