// The start: plays the Unity player's part. It registers the two scenes, loads "Menu", runs frames,
// and takes the player's commands from standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	const string Commands = "commands: tap X Y | drag X Y DX DY | key escape | wait S | screen" +
		"  (X Y: pixels from the top-left of 800 x 480; DX right, DY up; S: seconds; # starts a comment)";

	public static void Main()
	{
		Start();
		Run(Console.In);
	}

	public static void Start()
	{
		Player.Boot();
		Player.Register("Menu", Scenes.Menu);
		Player.Register("SoldierSniper", Scenes.SoldierSniper);
		SceneManager.LoadScene("Menu");
		Player.Frame();
	}

	public static void Run(TextReader input)
	{
		// Stops at the end of input or once Player.quit is true, which Application.Quit sets, so
		// no line after a quit is read.
		for (string line; !Player.quit && (line = input.ReadLine()) != null;)
		{
			// Text after the first # is dropped and empty entries removed, so "  tap 400 240 #
			// fire" gives tap, 400, 240; a blank or comment-only line gives nothing and is
			// skipped.
			var word = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
				continue;
			var number = new float[word.Length];
			bool numbers = true;
			// numbers stays true only if every word after the first parses as a float; "key
			// escape" fails this, which does no harm because its branch never tests numbers.
			for (int i = 1; i < word.Length; i++)
				numbers &= float.TryParse(word[i], NumberStyles.Float, CultureInfo.InvariantCulture, out number[i]);
			if (word[0] == "tap" && word.Length == 3 && numbers)
				Player.Tap(number[1], number[2]);
			else if (word[0] == "drag" && word.Length == 5 && numbers)
				Player.Drag(number[1], number[2], number[3], number[4]);
			else if (word[0] == "key" && word.Length == 2 && word[1] == "escape")
				Player.Escape();
			else if (word[0] == "wait" && word.Length == 2 && numbers)
				Player.Wait(number[1]);
			else if (word[0] == "screen" && word.Length == 1)
				Player.screen.ForEach(Console.WriteLine);
			else
				Console.WriteLine(Commands);
		}
	}
}
