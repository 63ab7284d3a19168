/*
 * Drives the level scene through its dialogs, buttons and vehicle switches, and checks what each
 * one shows, hides and stores. Each test builds a level with the base class's Level helper and
 * usually runs one engine frame so Start has run. It then calls dialog methods directly or sends
 * the button handlers to the camera as messages. Assertions cover active flags, statics such as
 * TimeController.isCar and playerMinHealt, PlayerPrefs values and the calls recorded by the
 * activity.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelFlowTests : GameTest
{
	/// <summary>
	/// Runs one frame after loading so the Start-time setup has happened before the test acts, such
	/// as restoring the time scale and showing the cash (see the first test).
	/// </summary>
	static LevelScene Started(int level = 1)
	{
		LevelScene s = Level(level);
		Engine.Frame();
		return s;
	}

	/// <summary>
	/// Reads a public GameDialogs field by name through reflection, so a theory can pick drivecar,
	/// dummycar or robpos by number; a misspelt name makes GetField return null and the call throw.
	/// </summary>
	static GameObject Field(LevelScene s, string name) => (GameObject)typeof(GameDialogs).GetField(name).GetValue(s.dialogs);

	/// <summary>
	/// Checks activeSelf, the object's own flag, not activeInHierarchy, so a child under a hidden
	/// parent still counts as active.
	/// </summary>
	static void AssertActive(bool active, params GameObject[] objects) => Assert.All(objects, go => Assert.Equal(active, go.activeSelf));

	[Fact]
	public void SceneStartRestoresTimeShowsCashAndWiresTheHealVideoButton()
	{
		PlayerPrefs.SetInt("myCash", 420);
		LevelScene s = Level();
		// Time is stopped after the load but before the first frame, so the assertion below shows
		// that the frame's startup sets it back to 1.
		Time.timeScale = 0;
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("420", s.dialogs.tmcash.text);
		s.healVideo.onClick.Invoke();
		Assert.Contains("show_Inter_Video_Ad(1)", Activity.Calls);
	}

	[Fact]
	public void PlayShowsTheFighterAndControlsAndStartsTheLevel()
	{
		LevelScene s = Started();
		GameDialogs d = s.dialogs;
		// Health is lowered before Play, so the assertion below shows that Play refills it to 1.
		TimeController.playerMinHealt = 0.5f;
		d.Btn_Play();
		Engine.Frame();
		AssertActive(false, d.MD, d.video);
		AssertActive(true, d.fighter, d.shield, d.target, d.joystick, d.btnFire, d.btnCar, s.healVideo.gameObject);
		Assert.True(s.timeController.enabled);
		Assert.Equal(1, TimeController.playerMinHealt);
		AudioSource music = s.camera.GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
	}

	[Fact]
	public void HealVideoButtonShowsOnlyWithVideosAfterPlayAndOnFootAndHeals()
	{
		LevelScene s = Started();
		GameObject button = s.healVideo.gameObject;
		Assert.False(button.activeSelf);
		s.dialogs.Btn_Play();
		Engine.Frame();
		Assert.True(button.activeSelf);
		// Entering the car hides the heal button. Back on foot, it stays hidden once VideoAppear
		// is 0, so the button's visibility is settled again on each frame.
		s.camera.SendMessage("carBtn");
		Engine.Frame();
		Assert.False(button.activeSelf);
		s.camera.SendMessage("robotBtn");
		GlobalValue.VideoAppear = 0;
		Engine.Frame();
		Assert.False(button.activeSelf);

		// onClick.Invoke runs the listener whether or not the button is shown, so this checks only
		// the wired heal.
		TimeController.playerMinHealt = 0.6f;
		s.healVideo.onClick.Invoke();
		Assert.Equal(1, TimeController.playerMinHealt);
	}

	/// <summary>
	/// Worked case: cash goes from 250 to 350, so a win pays 100; LevelOpen 29 becomes 30, while 30
	/// stays at 30, the cap.
	/// </summary>
	[Theory, InlineData(29, 30), InlineData(30, 30)]
	public void SuccessPaysAndUnlocksTheNextLevelUpTo30(int open, int unlocked)
	{
		LevelScene s = Started();
		GameDialogs d = s.dialogs;
		PlayerPrefs.SetInt("myCash", 250);
		PlayerPrefs.SetInt("LevelOpen", open);
		d.Dia_Success();
		Assert.True(TimeController.isGamePaused);
		AssertActive(false, d.btn_Paused, d.canvas, d.joystick, d.btnCar);
		AssertActive(true, d.success, d.allBG);
		Assert.Equal(350, PlayerPrefs.GetInt("myCash"));
		Assert.Equal(unlocked, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Contains("show_Inter_Ad()", Activity.Calls);
	}

	[Fact]
	public void FailureTimesUpAndGameOverShowTheirDialogAndHideTheControls()
	{
		GameDialogs d = Started().dialogs;
		// The controls are reshown and the backdrop hidden before each dialog, so each pass checks
		// that dialog's own changes and not state left over from the previous pass.
		foreach ((Action open, GameObject dialog) in new (Action, GameObject)[] { (d.Dia_Failed, d.failed), (d.Dia_TimesUp, d.timesup), (d.Dia_GameOver, d.gameover) })
		{
			d.joystick.SetActive(true);
			d.canvas.SetActive(true);
			d.allBG.SetActive(false);
			open();
			AssertActive(true, dialog, d.allBG);
			AssertActive(false, d.joystick, d.canvas);
			Assert.True(TimeController.isGamePaused);
		}
	}

	[Fact]
	public void LosingTheCarOpensTheFailureDialogTwoSecondsLaterAndStopsTime()
	{
		LevelScene s = Started();
		// Destroying the car starts the failure path: sound is already off at 1.9 seconds, the
		// dialog appears by 2.1 seconds, and time then stands at 0.
		UnityEngine.Object.Destroy(s.car);
		Engine.Run(1.9f);
		Assert.False(s.dialogs.failed.activeSelf);
		Assert.Equal(1, GameUI.soundoff);
		Engine.Run(0.2f);
		Assert.True(s.dialogs.failed.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// Closing the offer and running past two more seconds must not add a second interstitial;
		// Assert.Single requires exactly one show_Inter_Ad() entry.
		s.dialogs.Btn_CloseCarDeathHealtVideo();
		Engine.Run(2.1f);
		Assert.Single(Activity.Calls, "show_Inter_Ad()");
	}

	[Fact]
	public void PauseAndResumeSwapTheDialogAndTheControls()
	{
		GameDialogs d = Started().dialogs;
		d.Dia_Paused(true);
		AssertActive(true, d.paused, d.allBG);
		AssertActive(false, d.canvas, d.joystick, d.btnCar, d.fighter);
		d.Dia_Paused(false);
		AssertActive(false, d.paused, d.allBG);
		AssertActive(true, d.canvas, d.joystick, d.btnCar, d.fighter);

		// Pause is reopened with the paused flag and time scale forced, so Resume is seen clearing
		// both of them.
		d.Dia_Paused(true);
		TimeController.isGamePaused = true;
		Time.timeScale = 0;
		d.Btn_Resume();
		AssertActive(false, d.paused, d.allBG);
		AssertActive(true, d.canvas, d.joystick);
		Assert.False(TimeController.isGamePaused);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void IntoAndOutOfTheCar()
	{
		LevelScene s = Started();
		GameDialogs d = s.dialogs;
		PlayerController player = s.fighter.GetComponent<PlayerController>();
		// Worked case: the fighter faces yaw 90 and the car anchor sits at (4,0,0), so the car
		// lands there with yaw 90; leaving from yaw 45 puts the fighter at robPos with yaw 45.
		s.fighter.transform.rotation = Quaternion.Euler(0, 90, 0);
		d.carPos.transform.position = new Vector3(4, 0, 0);
		s.camera.SendMessage("carBtn");
		// The colliders on AA and AA14 become triggers while driving and solid again on foot.
		Assert.True(player.AA.GetComponent<BoxCollider>().isTrigger && player.AA14.GetComponent<BoxCollider>().isTrigger);
		Assert.Equal(new Vector3(4, 0, 0), s.car.transform.position);
		Assert.Equal(90, s.car.transform.eulerAngles.y);
		Assert.True(TimeController.isCar);
		AssertActive(true, s.car, d.carCam, d.carUICam, d.btnRobot, d.BtnCarFire);
		AssertActive(false, s.fighter, d.joystick, d.btnFire, d.btnCar);

		s.car.transform.rotation = Quaternion.Euler(0, 45, 0);
		s.camera.SendMessage("robotBtn");
		Assert.False(player.AA.GetComponent<BoxCollider>().isTrigger || player.AA14.GetComponent<BoxCollider>().isTrigger);
		Assert.Equal(d.robPos.transform.position, s.fighter.transform.position);
		Assert.Equal(45, s.fighter.transform.eulerAngles.y);
		Assert.False(TimeController.isCar);
		AssertActive(false, s.car, d.carCam, d.carUICam, d.btnRobot, d.BtnCarFire);
		AssertActive(true, s.fighter, d.joystick, d.btnFire, d.btnCar);

		// The second pair of handlers switches into the car without making AA a trigger and shows
		// btncharacter alongside btnRobot.
		s.camera.SendMessage("carBtn2");
		Assert.False(player.AA.GetComponent<BoxCollider>().isTrigger);
		Assert.True(TimeController.isCar);
		AssertActive(true, s.car, d.btncharacter, d.btnRobot);
		s.camera.SendMessage("robotBtn2");
		Assert.False(TimeController.isCar);
		AssertActive(false, s.car, d.btncharacter, d.btnRobot);
		AssertActive(true, s.fighter, d.btnCar);
	}

	/// <summary>
	/// Each car number expects its own parked height: the dummy's y is the driven car's y of 2 plus
	/// the offset, so car 7 ends at 2.9.
	/// </summary>
	[Theory]
	[InlineData(1, -1.2f), InlineData(2, 0.2f), InlineData(3, -0.8f), InlineData(4, 0.2f), InlineData(5, -0.8f), InlineData(6, -1.2f), InlineData(7, 0.9f)]
	public void TheChosenCarIsParkedAndTheFighterGetsOut(int car, float heightOffset)
	{
		LevelScene s = Started();
		GameDialogs d = s.dialogs;
		GameObject drive = Field(s, "drivecar" + car), dummy = Field(s, "dummycar" + car), robpos = Field(s, "robpos" + car);
		drive.transform.position = new Vector3(5, 2, 5);
		robpos.transform.position = new Vector3(8, 0, 5);
		// The static carselected decides which drivecar, dummycar and robpos set the character
		// button acts on; afterwards the dialogs' car and robPos point at that set.
		playerControll.carselected = car;
		s.camera.SendMessage("carBtn2");
		s.camera.SendMessage("btnCharacter");
		AssertActive(true, dummy, s.fighter, d.joystick, d.btnFire);
		AssertActive(false, drive, d.btncharacter, d.carCam, d.carUICam, d.btnRobot, d.carPos);
		Assert.Equal(2 + heightOffset, dummy.transform.position.y, 4);
		Assert.True(dummy.GetComponent<BoxCollider>().enabled);
		Assert.Same(drive, d.car);
		Assert.Same(robpos, d.robPos);
		Assert.Equal(new Vector3(8, 0, 5), s.fighter.transform.position);
		Assert.True(drive.GetComponent<Rigidbody>().isKinematic);
		Assert.False(drive.GetComponent<RadarSystem>().enabled || d.policeSound.GetComponent<AudioSource>().enabled);
		Assert.False(TimeController.isCar);
	}

	/// <summary>
	/// Button 14 leads to level1, Button 14 (1) back to main and Button 3 to level4; the scene
	/// changes on the next frame, which destroys the old camera.
	/// </summary>
	[Theory, InlineData("Button 14", "level1"), InlineData("Button 14 (1)", "main"), InlineData("Button 3", "level4")]
	public void NextGoesByTheLevelButton(string levelName, string next)
	{
		LevelScene s = Started(3);
		GameDialogs.LevelName = levelName;
		s.dialogs.Btn_Next();
		Assert.True(GameObject.Find("BtnOnClickMusic").GetComponent<AudioSource>().isPlaying);
		Engine.Frame();
		Assert.Equal(next, SceneManager.GetActiveScene().name);
		Assert.False(s.camera);
	}

	[Fact]
	public void RestartReloadsTheLevelAndMainGoesToTheMenu()
	{
		LevelScene s = Started(5);
		// Restart shows the loading panel at once and reloads on the next frame; the reloaded
		// scene's GameDialogs is found afresh because the old camera is gone.
		s.dialogs.Btn_Restart();
		Assert.True(s.dialogs.loading.activeSelf);
		Engine.Frame();
		Assert.Equal(5, Application.loadedLevel);
		Assert.False(s.camera);
		GameObject.Find("Main Camera").GetComponent<GameDialogs>().Btn_Main();
		Engine.Frame();
		Assert.Equal("main", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ClosingTheCarReviveOfferLetsTimeRun()
	{
		LevelScene s = Started();
		// Transform.Find reaches the offer even while it is inactive, which GameObject.Find would
		// not.
		GameObject offer = GameObject.Find("Canvas").transform.Find("CarDeathHealtVideo").gameObject;
		offer.SetActive(true);
		Time.timeScale = 0;
		s.dialogs.Btn_CloseCarDeathHealtVideo();
		Assert.False(offer.activeSelf);
		Assert.False(GameDialogs.isCarHealtVideo);
		Assert.Equal(1, Time.timeScale);
	}
}
