using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using CIG.Translation;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the scene, then runs frames in real time until the app quits or
/// the given number of seconds (5 by default) has passed; then the app quits, which saves the game.
/// The screen is text: the UI texts that show are printed whenever they change.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		var seconds = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 5.0;
		DemoScene.Build();

		var clock = Stopwatch.StartNew();
		var last = 0.0;
		var screen = string.Empty;
		while (!Host.HasQuit && clock.Elapsed.TotalSeconds < seconds)
		{
			var now = clock.Elapsed.TotalSeconds;
			Host.Frame((float)(now - last));
			last = now;

			var texts = new List<string>();
			foreach (var text in UnityEngine.Object.FindObjectsOfType<LocalizedText>())
				if (!string.IsNullOrEmpty(text.Text))
					texts.Add(text.name + ": " + text.Text);
			if (string.Join("\n", texts) != screen)
				Console.WriteLine("Screen:\n  " + (screen = string.Join("\n", texts)).Replace("\n", "\n  "));
			Thread.Sleep(30);
		}
		if (!Host.HasQuit)
			Application.Quit();
	}
}
