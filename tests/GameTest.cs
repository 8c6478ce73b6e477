using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no saved settings and normal time, and reads what the game logged.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	static GameTest()
	{
		// The build order: the menu, then the levels.
		Engine.AddScene("Main_Menu", Scenes.MainMenu);
		for (int i = 1; i <= 12; i++)
			Engine.AddScene("Level" + i, Scenes.Level1);
	}

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}

	protected string Log => output.ToString();

	/// <summary>Loads the scene, built by the given code (level 1's by default), and runs its
	/// first frame.</summary>
	protected static void Load(string scene, Action build = null)
	{
		Engine.AddScene(scene, build ?? Scenes.Level1);
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>Loads a level and runs through its loading screen, to the objective dialog.</summary>
	protected static Gameplay_Script_Handler Level(string scene, Action build = null)
	{
		Load(scene, build);
		Engine.Run(1.2f);
		return Find<Gameplay_Script_Handler>("Gameplay_Script");
	}

	/// <summary>Loads a level and presses OK on its objective: the level is in play.</summary>
	protected static Gameplay_Script_Handler Playing(string scene, Action build = null)
	{
		Gameplay_Script_Handler gsh = Level(scene, build);
		gsh.Ok_dailoug_pressed();
		Engine.Run(2.1f);
		return gsh;
	}

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
