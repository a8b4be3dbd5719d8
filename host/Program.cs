// The start: does Unity's part. Loads level 0, then runs the commands typed on standard input, one a line.
using System;

public static class Program
{
	public static int Main (string[] args)
	{
		string data = "save", lang = "en";
		bool online = true;
		int seed = Environment.TickCount;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--data") data = args[++i];
			else if (args[i] == "--lang") lang = args[++i];
			else if (args[i] == "--offline") online = false;
			else if (args[i] == "--seed") seed = int.Parse(args[++i]);
			else {
				Console.Error.WriteLine("usage: Host [--data DIR] [--lang en|zh|ja] [--offline] [--seed N]");
				return 2;
			}
		}
		Host.Start(data, lang, online, seed, Console.WriteLine);
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) {
			try {
				Host.Run(line);
			} catch (Exception e) {
				Console.WriteLine("? " + e.Message);
			}
		}
		return 0;
	}
}
