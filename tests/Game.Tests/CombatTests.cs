using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
	/// <summary>
	/// Fifteen cases: the empty string for the unnumbered pair, then "1" to "14".
	/// </summary>
	public static IEnumerable<object[]> Pairs => Enumerable.Range(0, 15).Select(i => new object[] { i == 0 ? "" : i.ToString() });

	/// <summary>
	/// Builds a level with the numbered pair on the enemy and activates the fighter, so the enemy
	/// has a target from the first frame.
	/// </summary>
	static LevelScene Armed(string number, int level = 1)
	{
		LevelScene s = Level(level, Type.GetType("EnemyAttack" + number + ", Game"), Type.GetType("EnemyFireController" + number + ", Game"));
		s.fighter.SetActive(true);
		return s;
	}

	[Theory, MemberData(nameof(Pairs))]
	public void EnemyInRangeStopsAndFiresEvery2Point8SecondsAndWalksOutOfRange(string number)
	{
		LevelScene s = Armed(number);
		charterscript2 walk = s.enemy.GetComponent<charterscript2>();
		Animation anim = s.enemy.GetComponent<Animation>();
		Until(() => !walk.enabled);
		float fired = Time.time;
		// The enemy stops just inside 20 units of the fighter, within a 0.1 unit band.
		Assert.InRange(Vector3.Distance(s.enemy.transform.position, s.fighter.transform.position), 19.9f, 20f);
		Assert.True(anim.IsPlaying("pistolshoot"));
		Assert.True(s.enemy.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(180, s.gun.eulerAngles.y);
		Assert.True(GameObject.Find("muzzle(Clone)") && GameObject.Find("Missile(Clone)"));
		Vector3 raised = s.pistol.localPosition;
		// Two raised pistol poses exist; the level-based test below shows that level 1 gives
		// -0.015 and levels 7, 9, 11 and 15 give -0.03125.
		Assert.Contains(raised.x, new[] { -0.015f, -0.03125f });

		Until(() => TimeController.playerMinHealt < 1);
		// One bullet takes the hero's health from below 1 to 0.98, and it lands within 0.25 s of
		// the shot.
		Assert.Equal(0.98f, TimeController.playerMinHealt, 4);
		Assert.True(Time.time - fired < 0.25f);
		Until(() => s.nc.GetComponent<Animation>().IsPlaying("gunIdle"));
		// The gun returns to idle about 0.8 s after firing.
		Assert.InRange(Time.time - fired, 0.79f, 0.83f);
		Until(() => TimeController.playerMinHealt < 0.97f);
		// Dropping below 0.97 takes a further hit after the first 0.02 loss, so this second shot
		// comes about 2.8 s after the first.
		Assert.InRange(Time.time - fired, 2.8f, 3.1f);

		s.fighter.transform.position = new Vector3(0, 0, -10);
		Engine.Frame();
		Assert.True(walk.enabled);
		Assert.True(anim.IsPlaying("walk2"));
		// Each lowered pose belongs to one raised pose: -0.015 goes with -0.086, and -0.03125 goes
		// with -0.032.
		Assert.Equal(raised.x == -0.015f ? -0.086f : -0.032f, s.pistol.localPosition.x);
	}

	[Theory, MemberData(nameof(Pairs))]
	public void TwoEnemiesOfOneNumberStopFireAndWalkEachOnItsOwn(string number)
	{
		LevelScene s = Armed(number);
		// The second enemy starts at z 230, out of range, so it keeps walking while the first one
		// fires.
		GameObject other = s.Enemy(Type.GetType("EnemyAttack" + number + ", Game"), Type.GetType("EnemyFireController" + number + ", Game"), new Vector3(0, 0, 230));
		charterscript2 walk = s.enemy.GetComponent<charterscript2>(), otherWalk = other.GetComponent<charterscript2>();
		Until(() => TimeController.playerMinHealt < 0.97f);
		Assert.False(walk.enabled);
		Assert.True(otherWalk.enabled);

		// At z 15 the second enemy is in range, and a single frame stops it on its own.
		other.transform.position = new Vector3(0, 0, 15);
		Engine.Frame();
		Assert.False(otherWalk.enabled);

		// At z -100 the fighter is out of range of both enemies, and both walk again.
		s.fighter.transform.position = new Vector3(0, 0, -100);
		Engine.Frame();
		Assert.True(walk.enabled);
		Assert.True(otherWalk.enabled);
	}

	[Theory, InlineData("4"), InlineData("12")]
	public void EnemyAttack4And12UseTheOtherPistolPoseOnLevels7911And15(string number)
	{
		foreach (int level in new[] { 1, 7, 9, 11, 15 })
		{
			LevelScene s = Armed(number, level);
			// Every level in the list except level 1 uses the other pistol pose.
			bool other = level != 1;
			Until(() => !s.enemy.GetComponent<charterscript2>().enabled);
			Assert.Equal(other ? -0.03125f : -0.015f, s.pistol.localPosition.x);
			s.fighter.transform.position = new Vector3(0, 0, -10);
			Engine.Frame();
			Assert.Equal(other ? -0.032f : -0.086f, s.pistol.localPosition.x);
		}
	}

	[Fact]
	public void BulletReachingTheHeroHurtsAndDisarmsHim()
	{
		LevelScene s = Armed("");
		Until(() => TimeController.playerMinHealt < 1);
		Assert.Equal(0.98f, TimeController.playerMinHealt, 4);
		// The bullet is gone once it hits, and the hero loses his aiming line and target script.
		Assert.False(GameObject.Find("Missile(Clone)"));
		Assert.False(s.fighter.GetComponentInChildren<LineRenderer>().enabled);
		Assert.False(s.fighter.GetComponentInChildren<TargetDefiner>().enabled);
		Assert.True(s.fighter.GetComponent<Animation>().IsPlaying("react1"));
		Assert.True(GameObject.Find("hit(Clone)"));
	}

	[Fact]
	public void CarShotMakesTheEnemyReactAndItWalksAgainASecondLater()
	{
		LevelScene s = Level();
		Engine.Frame();
		s.camera.SendMessage("carBtn");
		s.camera.SendMessage("carFire");
		Assert.True(s.camera.GetComponent<AudioSource>().isPlaying);
		Until(() => fireController.isReacting);
		float hit = Time.time;
		Assert.True(s.enemy.GetComponent<Animation>().IsPlaying("react"));
		Assert.False(GameObject.Find("Shell(Clone)"));
		Until(() => !fireController.isReacting);
		// The enemy's reaction lasts about one second before it walks again.
		Assert.InRange(Time.time - hit, 0.99f, 1.06f);
		Assert.True(s.enemy.GetComponent<Animation>().IsPlaying("walk2"));
	}

	[Fact]
	public void HarmingACitizenFailsTheLevelTwoSecondsLater()
	{
		LevelScene s = Level();
		s.citizen.transform.position = new Vector3(0, 0, 8);
		Engine.Frame();
		s.camera.SendMessage("carBtn");
		s.camera.SendMessage("carFire");
		TextMesh comment = s.citizen.GetComponentInChildren<TextMesh>();
		// The citizen's comment text stays null until he is harmed.
		Until(() => comment.text != null);
		float harmed = Time.time;
		Assert.Equal("不要伤害平民!", comment.text);
		Until(() => s.dialogs.failed.activeSelf);
		// The fail dialog shows about two seconds after the harm, and the game is paused with
		// timeScale 0.
		Assert.InRange(Time.time - harmed, 1.99f, 2.03f);
		Assert.Equal(0, Time.timeScale);
	}
}
