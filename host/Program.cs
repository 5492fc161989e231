// The start: builds the game scene (or, with "adtest", the ad test scene) and reads commands from
// standard input, one a line, until quit, the end of input or Application.Quit.
using System;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			bool adTest = false;
			string prefs = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "adtest") adTest = true;
				else if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
			}
			Driver driver = adTest ? Driver.StartAdTest(prefs) : Driver.StartGame(prefs);
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			{
				if (!driver.Execute(line)) break;
			}
			return 0;
		}
	}
}
