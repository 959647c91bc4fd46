// Starts the game in the host and feeds it the player's commands from standard input, one a line.
using System;

public static class Program {
	public static void Main (string[] args) {
		Host host = new Host(args, Console.Out);
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null) {
			host.Run(line);
		}
		host.Close();
	}
}
