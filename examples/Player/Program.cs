using System;

/// <summary>
/// The console host: builds the screen named on the command line and reads commands, one a line.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 0 || !Player.Screens.ContainsKey(args[0]))
		{
			Console.WriteLine("usage: Player SCREEN   screens: " + string.Join(", ", Player.Screens.Keys));
			return 1;
		}
		Config.ProfileServerUrl = Environment.GetEnvironmentVariable("PROFILE_SERVER_URL") ?? Config.ProfileServerUrl;
		Player.Build(args[0]);
		Console.WriteLine("screen " + args[0] + " ready; commands: click, type, send, set, tap, wait, show, profile, quit");
		string line;
		while ((line = Console.ReadLine()) != null && Player.Execute(line))
		{
		}
		return 0;
	}
}
