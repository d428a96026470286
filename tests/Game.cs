using System;
using System.IO;
using UnityEngine;

// The engine's state is static, as in Unity: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does and plays the example's commands through it.
static class Game
{
	static StringWriter output;

	public static void Start(bool keepPrefs = false)
	{
		if (!keepPrefs)
			File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Console.SetOut(output = new StringWriter());
		Program.Start();
	}

	// What the game printed while it ran the commands.
	public static string Play(string commands)
	{
		output.GetStringBuilder().Clear();
		Program.Run(new StringReader(commands));
		return output.ToString();
	}

	// From the menu into the level, as a player gets there.
	public static GamePlay Level()
	{
		Start();
		Play("wait 1.5\ntap 420 144\nwait 13");
		return Camera.main.GetComponent<GamePlay>();
	}

	// The x, y, width and height of the last thing drawn whose line starts so.
	public static int[] Drawn(string screen, string start)
	{
		var line = Array.FindLast(screen.Split('\n'), l => l.StartsWith(start + " "));
		// The last four space-separated fields are the numbers: "button texPlay 360 120 120 48"
		// gives {360, 120, 120, 48}.
		return Array.ConvertAll(line.Split(' ')[^4..], int.Parse);
	}
}
