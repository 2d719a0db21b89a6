// The start: `host [save folder]` runs the game and reads commands from standard input, one a line.
// `host [save folder] purchase` runs the purchase test screen; `host [save folder] key FILE STATE`
// runs the key tool. Debug output goes to standard error, answers to standard output.
using System;
using System.Linq;

public static class Program
{
	public static int Main(string[] args)
	{
		var save = args.Length > 0 ? args[0] : "save";
		var session = new Session(save);
		if (args.Length > 1)
		{
			if (args[1] != "key") session.Start();
			Console.WriteLine(session.Execute(string.Join(" ", args.Skip(1))));
			return 0;
		}
		session.Start();
		Console.WriteLine("ready (type help for the commands)");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var answer = session.Execute(line);
			if (answer == null) return 0;
			Console.WriteLine(answer);
		}
		session.Execute("quit");
		return 0;
	}
}
