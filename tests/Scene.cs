using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts share static state (the engine's and the game's), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays commands through the host example, as a player would type them.</summary>
public abstract class Scene
{
	protected string Output = "";

	protected void Boot(string scene, params string[] commands)
	{
		Host.Boot(scene);
		Output = "";
		Run(commands);
	}

	protected void Run(params string[] commands)
	{
		var writer = new StringWriter();
		var console = Console.Out;
		Console.SetOut(writer);
		try
		{
			foreach (var command in commands)
				Host.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		Output += writer;
	}

	protected int Count(string line) => Regex.Matches(Output, "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count;

	protected static GameObject Obj(string name) => Host.Object(name);

	protected static bool Active(string name) => Host.Object(name).activeInHierarchy;
}
