// The host: does Unity's part for the game's scripts. It builds the scene named on the command line,
// then runs the commands on standard input, one a line (see README.md).
using System;
using UnityEngine;

public static class Program {
	public static int Main(string[] args) {
		if (args.Length == 0) {
			Console.Error.WriteLine("usage: dotnet run --project example -- SCENE < commands");
			return 2;
		}
		Host.start(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Host.run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + line + ": " + e.Message);
			}
		}
		Console.WriteLine("scene: " + Application.loadedLevelName);
		return 0;
	}
}
