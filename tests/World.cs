using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does (boot scene, login, load) on a fresh store, and keeps what it prints.
/// </summary>
public static class World
{
	private static StringWriter output;

	public static string Store { get; private set; }

	/// <summary>Everything printed since the last Start (Debug lines, panels, analytics).</summary>
	public static string Output { get { return output.ToString(); } }

	/// <summary>Boots on a new store, or on the given one (a restart), and runs until everything is loaded.</summary>
	public static void Start(string deviceId = "dev-1", string store = null, double offsetDays = 0)
	{
		if (store == null) {
			store = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".json");
		}
		Store = store;
		output = new StringWriter();
		Console.SetOut(output);
		UnityEngine.Random.InitState(1); // the same draws on every run
		Host.Program.Start(store, deviceId, offsetDays, store + "." + deviceId + ".prefs.json");
	}

	public static void Run(float seconds)
	{
		EngineLoop.Advance(seconds);
	}

	/// <summary>A component of the live object of that name.</summary>
	public static T Get<T>(string objectName) where T : Component
	{
		return Host.Program.Find(objectName).GetComponent<T>();
	}
}
