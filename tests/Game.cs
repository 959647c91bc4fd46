using System;
using System.IO;
using System.Linq;
using UnityEngine;

// A game driven through the host, as a player would: commands in, what the player sees out.
public class Game
{
	public readonly Host Host;
	private readonly StringWriter output = new StringWriter();
	private readonly StringWriter log = new StringWriter();

	public Game(params string[] options)
	{
		Console.SetError(log);
		// Each game starts with no stored prefs, unless the test names its own file.
		if (Array.IndexOf(options, "--prefs") < 0) {
			string prefs = Path.Combine(Path.GetTempPath(), "anatomy-test-prefs.txt");
			File.Delete(prefs);
			options = options.Concat(new[] { "--prefs", prefs }).ToArray();
		}
		Host = new Host(options, output);
	}

	// Starts at Intro and waits until Main is up with the gender selector.
	public static Game Main(params string[] options)
	{
		return new Game(options).Do("wait 3");
	}

	// Starts, chooses Male and waits until the skeleton is loaded.
	public static Game Male(params string[] options)
	{
		return Main(options).Do("click Male", "wait 3");
	}

	public Game Do(params string[] commands)
	{
		foreach (string command in commands) {
			Host.Run(command);
		}
		return this;
	}

	public string Look()
	{
		return Host.Look();
	}

	// Everything the host printed so far (echoed commands, opened URLs, quit).
	public string Output { get { return output.ToString(); } }

	// The player log (Debug.Log and LogError).
	public string Log { get { return log.ToString(); } }

	// The first component of that type in the scene, on an active object or not.
	public static T Component<T>() where T : Component
	{
		foreach (GameObject go in Player.SceneObjects) {
			T component = go.GetComponent<T>();
			if (component != null) {
				return component;
			}
		}
		return null;
	}

	public static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}
}
