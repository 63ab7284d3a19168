// One level scene, wired as Unity's inspector would wire it, built on the engine stand-in for the
// example and the tests: the main camera with the game's dialogs and platform bridge, the fighter,
// a car, an armed enemy facing the fighter about 30 units away, and a citizen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class LevelScene
{
	/// <summary>The level list in build order: "main", then "level1" … "level16".</summary>
	public static readonly string[] Levels = new[] { "main" }.Concat(Enumerable.Range(1, 16).Select(i => "level" + i)).ToArray();

	public GameObject camera, canvas, fighter, car, enemy, citizen;
	public GameDialogs dialogs;
	public Service service;
	public TimeController timeController;
	public Button healVideo;
	public Transform gun, pistol, nc;

	/// <summary>
	/// Builds the scene with EnemyAttack and EnemyFireController as the enemy's pair.
	/// </summary>
	public LevelScene() : this(typeof(EnemyAttack), typeof(EnemyFireController)) { }

	/// <summary>Builds the scene with the enemy's EnemyAttack and EnemyFireController of one number.</summary>
	public LevelScene(Type attackType, Type fireType)
	{
		camera = Make("Main Camera", Vector3.zero);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		dialogs = camera.AddComponent<GameDialogs>();
		service = camera.AddComponent<Service>();
		timeController = camera.AddComponent<TimeController>();
		// Kept disabled so that its Start, which resets the level's statics, waits until Btn_Play
		// enables it.
		timeController.enabled = false;
		timeController.DeathHealtVideo = Make("DeathHealtVideo", Vector3.zero);

		canvas = Make("Canvas", Vector3.zero);
		Make("CarDeathHealtVideo", Vector3.zero, canvas).SetActive(false);
		Make("Information", Vector3.zero, canvas).SetActive(false);
		Make("BtnOnClickMusic", Vector3.zero).AddComponent<AudioSource>();

		// Every dialog, control and marker of GameDialogs: an object of the field's name.
		foreach (FieldInfo field in typeof(GameDialogs).GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			GameObject go = Make(field.Name, Vector3.zero);
			// Only the listed names and the drivecar objects start active; every other dialog
			// starts hidden.
			go.SetActive(new[] { "MD", "video", "canvas", "btn_Paused", "carPos", "robPos", "policeSound" }.Contains(field.Name) || field.Name.StartsWith("drivecar"));
			if (field.Name.StartsWith("dummycar"))
				go.AddComponent<BoxCollider>();
			if (field.Name.StartsWith("drivecar"))
			{
				go.AddComponent<Rigidbody>();
				go.AddComponent<RadarSystem>();
			}
			field.SetValue(dialogs, go);
		}
		// This must come after the loop, because policeSound and robPos are only assigned there.
		dialogs.policeSound.AddComponent<AudioSource>();
		dialogs.robPos.transform.position = new Vector3(-3, 0, 0);
		dialogs.tmcash = Make("tmcash", Vector3.zero).AddComponent<TextMesh>();
		dialogs.carFireClip = new AudioClip { name = "carFireClip" };
		healVideo = Make("HealtVideoBtn", Vector3.zero).AddComponent<Button>();
		dialogs.HealtVideoBtn = healVideo;

		// The fighter is the GameDialogs object created above at the origin, so the enemy placed
		// at z = 30 starts 30 units away from it.
		fighter = dialogs.fighter;
		fighter.tag = "Player";
		fighter.AddComponent<BoxCollider>();
		fighter.AddComponent<Animation>();
		GameObject aim = Make("aim", Vector3.zero, fighter);
		aim.AddComponent<LineRenderer>();
		aim.AddComponent<TargetDefiner>();
		PlayerController player = fighter.AddComponent<PlayerController>();
		// Each blocker is placed 3 units further along before it is made. PlayerController's 15
		// fields AA … AA14 land at x = -53, -56, … -95, away from the fighter.
		float x = -50;
		foreach (FieldInfo blocker in typeof(PlayerController).GetFields())
		{
			GameObject go = Make(blocker.Name, new Vector3(x -= 3, 0, 0));
			go.AddComponent<BoxCollider>();
			blocker.SetValue(player, go);
		}

		car = dialogs.car;
		fireController gunOfCar = car.AddComponent<fireController>();
		gunOfCar.bulletPos = Make("bulletPos", new Vector3(0, 0, 1), car).transform;
		gunOfCar.effect2 = Engine.Prefab("muzzle");
		gunOfCar.Missile = Engine.Prefab("Shell");
		// The shell carries its own fireController and a trigger collider, so its OnTriggerEnter
		// handles hits on an enemy or a citizen.
		gunOfCar.Missile.AddComponent<fireController>();
		gunOfCar.Missile.AddComponent<BoxCollider>().isTrigger = true;

		// This needs fighter to be set first, because Enemy hands the fighter to the attack
		// component as its hero.
		enemy = Enemy(attackType, fireType, new Vector3(0, 0, 30));
		gun = enemy.transform.Find("gun");
		pistol = enemy.transform.Find("pistol");
		nc = enemy.transform.Find("nc");

		citizen = Make("citizen", new Vector3(8, 0, 10));
		citizen.AddComponent<BoxCollider>();
		citizen.AddComponent<Citizen>().levelFailComment = Make("comment", Vector3.zero, citizen).AddComponent<TextMesh>();
	}

	/// <summary>Adds an armed enemy facing the fighter, with the EnemyAttack and EnemyFireController of one number.</summary>
	public GameObject Enemy(Type attackType, Type fireType, Vector3 position)
	{
		// Turning 180° about y makes local forward point along -z. charterscript2 then walks the
		// enemy at speed 2 from z = 30 toward the fighter.
		GameObject enemy = Make("enemy", position);
		enemy.tag = "Enemy";
		enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
		// Components are added by Type so that any numbered pair fits. Set then requires each
		// named public field to exist, because GetField returns null for a missing name.
		Component attack = enemy.AddComponent(attackType);
		Component enemyFire = enemy.AddComponent(fireType);
		enemy.AddComponent<charterscript2>();
		enemy.AddComponent<Animation>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		Transform gun = Make("gun", Vector3.zero, enemy).transform;
		Transform pistol = Make("pistol", Vector3.zero, enemy).transform;
		Transform look = Make("look", Vector3.zero, enemy).transform;
		look.eulerAngles = new Vector3(0, 180, 0);
		Transform nc = Make("nc", Vector3.zero, enemy).transform;
		nc.gameObject.AddComponent<Animation>();
		Set(attack, "hero", fighter);
		Set(attack, "gun", gun.gameObject);
		Set(attack, "pistol", pistol.gameObject);
		Set(attack, "look", look.gameObject);
		Set(attack, "enemyfiresound", new AudioClip { name = "enemyfiresound" });
		Set(enemyFire, "nc", nc.gameObject);
		Set(enemyFire, "bulletPos", Make("bulletPos", new Vector3(0, 1, -1), enemy).transform);
		Set(enemyFire, "effect2", Engine.Prefab("muzzle"));
		GameObject missile = Engine.Prefab("Missile");
		// The missile gets its own component of the fire type, whose OnTriggerEnter hurts a
		// "Player"; effect is set on that copy, since the copy spawns the hit effect.
		Set(missile.AddComponent(fireType), "effect", Engine.Prefab("hit"));
		missile.AddComponent<BoxCollider>().isTrigger = true;
		Set(enemyFire, "Missile", missile);
		return enemy;
	}

	static void Set(Component component, string field, object value) => component.GetType().GetField(field).SetValue(component, value);

	static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// With a null parent the object becomes a root, so localPosition is its world position.
		go.transform.SetParent(parent?.transform);
		go.transform.localPosition = position;
		return go;
	}
}
