using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh engine; the game's statics that no Start resets are reset here.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Engine.Levels = LevelScene.Levels;
		fireController.isBulletFired = fireController.isReacting = false;
		Citizen.isCitizenAlive = false;
		TimeController.playerMinHealt = 1;
		TimeController.isCar = false;
	}

	/// <summary>Loads a level with the level scene, as the game's levels are built.</summary>
	protected static LevelScene Level(int level = 1, Type attack = null, Type fire = null)
	{
		LevelScene scene = null;
		Engine.LevelBuilder = name => scene = name == "main" ? null : attack == null ? new LevelScene() : new LevelScene(attack, fire);
		Engine.Load(level);
		return scene;
	}

	protected static void Until(Func<bool> done)
	{
		for (int i = 0; i < 2000 && !done(); i++)
			Engine.Frame();
	}

	protected static GameActivity Activity => GameActivity.Current;
}
