// The start: a console host that plays Unity's part for the game's scripts. It reads one command a
// line from standard input (see Commands) until the end of input.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Commands.start(args.Length > 0 ? args[0] : "saves");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Commands.run(line);
		}
	}
}
