// Stand-in for the device: plays the game from a script of commands (a file, or stdin).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int width = 1280;
		int height = 800;
		string screen = Environment.GetEnvironmentVariable("KENO_SCREEN");
		if (!string.IsNullOrEmpty(screen))
		{
			string[] size = screen.ToLowerInvariant().Split('x');
			if (size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height))
			{
				Console.Error.WriteLine("KENO_SCREEN must look like 1280x800");
				return 2;
			}
		}

		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		EngineHost host = new EngineHost(width, height);
		host.Start(new KenoMain());
		host.Frame();

		string line;
		while ((line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			if (!Run(host, line))
				break;
			host.Frame();
		}
		host.Quit();
		return 0;
	}

	// Runs one command; false on quit.
	private static bool Run(EngineHost host, string line)
	{
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		double seconds;
		switch (command)
		{
			case "wait":
				if (!TryNumber(rest, out seconds))
					break;
				host.Wait(seconds);
				return true;
			case "tap":
				if (rest.Length == 0)
					break;
				if (words.Length == 2 && float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
					host.Tap(x, y);
				else if (!host.TapText(Unescape(rest)))
					Console.WriteLine("not found: " + rest);
				return true;
			case "hold":
				int last = rest.LastIndexOf(' ');
				if (last < 0 || !TryNumber(rest.Substring(last + 1), out seconds))
					break;
				string text = rest.Substring(0, last).Trim();
				if (!host.HoldText(Unescape(text), seconds))
					Console.WriteLine("not found: " + text);
				return true;
			case "type":
				if (TouchScreenKeyboard.current == null)
					Console.WriteLine("no keyboard is open");
				host.Type(rest);
				return true;
			case "pause":
				host.Pause();
				return true;
			case "resume":
				host.Resume();
				return true;
			case "show":
				foreach (string label in host.Show())
					Console.WriteLine(label);
				return true;
			case "quit":
				return false;
		}
		Console.WriteLine("unknown command: " + line);
		return true;
	}

	private static bool TryNumber(string text, out double value)
	{
		return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// Multi-line labels are written with \n, as show prints them.
	private static string Unescape(string text)
	{
		return text.Replace("\\n", "\n");
	}
}
