// Plays the host's scene for a test: builds it, runs commands and returns what they printed.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
	// Commands that complete each care screen, in Main's order.
	public static readonly string[][] completions =
	{
		new[] { "drag foam 0.5 0 170" },
		new[] { "drag shower 0.5 0 170" },
		new[] { "drag towel 0.5 0 170" },
		new[] { "drag brush 0.5 0 200" },
		new[] { "drag food1 0 1 3", "wait 150", "drag food2 0 1 3", "wait 150" },
		new[] { "drag towel -0.8 0 52", "drag towel 0.8 0 52" },
		new[] { "drag hand 0.5 0 260" },
		Enumerable.Repeat("tap pet", 30).ToArray(),
		new[] { "tap needleBox", "drag needle 0.6 -0.4 2", "wait 130" },
	};

	public Scene scene;
	StringWriter output = new StringWriter();

	public Game()
	{
		AVHouseAdManager.ready = false;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid(), "persistentData");
		Console.SetOut(this.output);
		this.scene = new Scene();
	}

	/// <summary>All that the game printed since it was built.</summary>
	public string all
	{
		get { return this.output.ToString(); }
	}

	public string run(params string[] lines)
	{
		int start = this.output.ToString().Length;
		foreach (string line in lines)
		{
			this.scene.run(line);
		}
		return this.output.ToString().Substring(start);
	}

	/// <summary>The look line of the shown object, without its name, or null.</summary>
	public string shows(string name)
	{
		string line = this.run("look").Split('\n').FirstOrDefault(l => l.StartsWith(name + " "));
		return line == null ? null : line.Substring(name.Length + 1).TrimEnd();
	}

	public int count(string name)
	{
		return this.run("look").Split('\n').Count(l => l.StartsWith(name + " "));
	}

	/// <summary>From the start to the care screen (or dress, 9) at index, the pet picked.</summary>
	public void reach(int index, string pet = "pet2")
	{
		this.run("wait 430", "tap play", "tap " + pet, "tap start");
		for (int i = 0; i < index; i++)
		{
			this.run(completions[i]);
			this.run("tap next");
		}
	}
}
