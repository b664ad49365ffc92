using System;
using System.Text;

/// <summary>
/// The start: runs the splash, which loads the panel after two seconds, and reads one command a
/// line until the input ends. Time passes only with wait.
/// </summary>
public static class Program {

	public static void Main() {
		Console.OutputEncoding = Encoding.UTF8;
		Scenes.Start();
		Commands commands = new Commands(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				commands.Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
