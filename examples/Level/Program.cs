// The host's part of the game on the engine stand-in: it loads level 1, plays it with a scripted
// player frame by frame, and prints after each step what the game's code did.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

LevelScene scene = null;
Engine.Levels = LevelScene.Levels;
// Any level other than "main" gets a fresh scene; "main" leaves scene null, so Show then prints
// only the prefs line.
Engine.LevelBuilder = name => scene = name == "main" ? null : new LevelScene();
PlayerPrefs.SetInt("myCash", 250);
Engine.Load(1);
Engine.Frame();
Show("level1 loaded, first frame");

scene.dialogs.Btn_Play();
Engine.Frame();
Show("Btn_Play");

// The default scene's attack type is EnemyAttack, so this reads its isEnemyStopped.
Until(() => scene.enemy.GetComponent<EnemyAttack>().isEnemyStopped);
Show("the enemy comes within 20 units and fires");

// Health starts at 1, so this waits for the first hit to lower it.
Until(() => TimeController.playerMinHealt < 1);
Show("a bullet hits the hero");

Console.WriteLine("   heal-video button shown: " + scene.healVideo.gameObject.activeSelf);
scene.healVideo.onClick.Invoke();
Show("heal-video button clicked");

scene.camera.SendMessage("carBtn");
Engine.Frame();
Show("carBtn: into the car");

scene.camera.SendMessage("carFire");
// The flag is raised by the shell's OnTriggerEnter when it strikes the enemy.
Until(() => fireController.isReacting);
Show("carFire: the car's shot hits the enemy");

scene.camera.SendMessage("robotBtn");
Engine.Frame();
Show("robotBtn: out of the car");

scene.dialogs.Dia_Success();
Show("Dia_Success");

scene.dialogs.Btn_Next();
Engine.Frame();
Show("Btn_Next");

void Until(Func<bool> done)
{
	// The cap of 2000 frames ends a wait whose condition never comes true, and Show still reports
	// the state afterwards.
	for (int i = 0; i < 2000 && !done(); i++)
		Engine.Frame();
}

void Show(string step)
{
	Console.WriteLine($"-- {step} (t = {Time.time:F2} s, level {SceneManager.GetActiveScene().name})");
	if (scene != null)
	{
		Animation anim = scene.enemy.GetComponent<Animation>();
		// This lists the active GameDialogs objects, leaving out the car and robot markers.
		string[] shown = typeof(GameDialogs).GetFields().Where(f => f.GetValue(scene.dialogs) is GameObject go && go.activeSelf
			&& !f.Name.Contains("car") && !f.Name.StartsWith("rob")).Select(f => f.Name).ToArray();
		// FirstOrDefault reports the first of the three clips that is playing, or "none" if none
		// is.
		Console.WriteLine($"   enemy at {scene.enemy.transform.position}: animation {new[] { "pistolshoot", "walk2", "react" }.FirstOrDefault(anim.IsPlaying) ?? "none"}, "
			+ $"walking {scene.enemy.GetComponent<charterscript2>().enabled}, bullet in flight {(bool)GameObject.Find("Missile(Clone)")}, car's shot in flight {(bool)GameObject.Find("Shell(Clone)")}");
		Console.WriteLine($"   hero health {TimeController.playerMinHealt:F2}, in car {TimeController.isCar}, car active {scene.car.activeSelf}, shown: {string.Join(" ", shown)}");
	}
	Console.WriteLine($"   cash {PlayerPrefs.GetInt("myCash")}, LevelOpen {PlayerPrefs.GetInt("LevelOpen")}, activity calls: {string.Join(" ", GameActivity.Current.Calls)}");
	// Clearing the list means each step prints only the activity calls made since the previous
	// step.
	GameActivity.Current.Calls.Clear();
}
