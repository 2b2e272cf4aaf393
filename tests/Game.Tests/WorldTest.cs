using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the job tests: a fresh engine world and a fresh data folder per test, the Player's output
/// captured, and the profile server stand-in on a free port when a test asks for it.
/// </summary>
public abstract class WorldTest : IDisposable
{
	protected readonly StringWriter Output = new StringWriter();
	readonly string dataDir = Directory.CreateTempSubdirectory("game-test").FullName;
	ProfileServer server;
	string serverData;

	protected WorldTest()
	{
		Engine.Reset();
		Application.persistentDataPath = dataDir;
		Player.Out = Output;
		Console.SetOut(Output);
	}

	/// <summary>
	/// Hosts the profile server stand-in on a free port with a copy of its data (changed by edit, if given),
	/// and points Config at it.
	/// </summary>
	protected void StartServer(Func<string, string> edit = null)
	{
		serverData = Path.Combine(dataDir, "server.json");
		string data = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json"));
		File.WriteAllText(serverData, edit == null ? data : edit(data));
		server = HostServer(serverData);
		Config.ProfileServerUrl = server.Url;
	}

	/// <summary>Hosts the profile server stand-in on a free port with that data file.</summary>
	public static ProfileServer HostServer(string dataFile)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return ProfileServer.Start(port, dataFile);
	}

	protected void StopServer()
	{
		server?.Stop();
		server = null;
	}

	protected static TelvabexProfile.ProfileV0 Profile
	{
		get { return WizardManager.Current.Profile; }
	}

	/// <summary>How often part stands in text.</summary>
	protected static int Count(string text, string part)
	{
		return text.Split(part).Length - 1;
	}

	/// <summary>
	/// Builds the screen, as the Player's command line would.
	/// </summary>
	protected void Build(string screen)
	{
		Player.Build(screen);
	}

	/// <summary>
	/// Runs the commands through the Player and returns what they printed.
	/// </summary>
	protected string Run(params string[] commands)
	{
		Output.GetStringBuilder().Clear();
		foreach (string c in commands)
		{
			Player.Execute(c);
		}
		return Output.ToString();
	}

	public void Dispose()
	{
		Engine.Reset();
		StopServer();
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Directory.Delete(dataDir, true);
	}
}
