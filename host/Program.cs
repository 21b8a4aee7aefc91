// The start: does the engine host's part. Loads the game's first scene and runs frames, reading
// commands one a line from standard input or from a file named on the command line.
using System;
using System.IO;

public static class Program
{
	public static int Main (string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader (args[0]) : Console.In;
		Session session = new Session (Console.Out);
		session.Start ();
		string line;
		while (!session.Ended && (line = input.ReadLine ()) != null) session.Execute (line);
		return 0;
	}
}
