using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the example on its own save file, fed typed commands; returns what each printed.</summary>
sealed class Game
{
	readonly StringWriter output = new StringWriter();
	public readonly string SaveFile;

	/// <summary>A run on a new save holding saved ("_golds=500 _rank=3"), or on an earlier run's file.</summary>
	public Game(string saved = "", string file = null)
	{
		SaveFile = file ?? Path.GetTempFileName();
		if (file == null) File.WriteAllText(SaveFile, saved.Replace(' ', '\n'));
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", SaveFile);
		UnityEngine.Random.seed = 7;
		Host.Output = output;
		Program.Start();
	}

	/// <summary>Starts Drama from the start screen, its menu open and time stopped.</summary>
	public static Game InDrama(string saved = "", string file = null)
	{
		var game = new Game(saved, file);
		game.Do("click Load", "wait 1.1");
		return game;
	}

	/// <summary>Drama with its menu closed and the game running.</summary>
	public static Game Playing(string saved = "")
	{
		Game game = InDrama(saved);
		game.Do("click CloseMenu", "wait 1.1");
		return game;
	}

	/// <summary>Playing, with the howitzer, laser gun and torpedo bought in the shop and the skills panel open.</summary>
	public static Game Armed()
	{
		Game game = Playing("_diamonds=200");
		game.Do("click NotBuyWeapons");
		foreach (string weapon in new[] { "Howitzer", "LaserGun", "Torpedo" }) game.Do("click buy" + weapon, "click RemConfirm", "click RemConfirm");
		game.Do("click CloseMenu", "wait 1.1", "click SkillShowAndConceal");
		return game;
	}

	public bool Running = true;

	public string Do(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) Running = Running && Program.Run(command);
		return output.ToString().Substring(from);
	}

	public string Saved { get { return File.ReadAllText(SaveFile); } }
}
