// Stand-in for the game's profile server: answers the game's /Api/... form posts on 127.0.0.1 from one JSON data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

/// <summary>
/// A plain HTTP server on 127.0.0.1 that answers the profile server's endpoints from a JSON data file
/// and writes the file back when a number plate is sold.
/// </summary>
public sealed class ProfileServer
{
	const string Header = "// Stand-in for the game's profile server: its data (players, requests, notifications, number plates).\n";
	const string DateFormat = "yyyy-MM-ddTHH:mm:ss";
	static readonly JsonSerializerOptions ReplyFormat = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	static readonly JsonSerializerOptions FileFormat = new JsonSerializerOptions(ReplyFormat) { IncludeFields = true, WriteIndented = true, ReadCommentHandling = JsonCommentHandling.Skip };

	/// <summary>A player known to the server.</summary>
	public sealed class Player
	{
		public string Name, Nickname, FacebookID;
		public int LastHood;
		public double LastHoodPerformance;
		public int LastGarage;
		public double LastGaragePerformance;
		public int LastGame;
		public double LastGamePerformance;
		public int Trophies, League;
	}

	/// <summary>A friend activity (types 1, 8) or gift (types 3..6) from one player to another; Payload is the JSON text of {"Key","Text"}.</summary>
	public sealed class Request
	{
		public int ID, Type;
		public string SenderName, SenderNickname, SenderFacebookID, ReceiverName, Payload;
		public bool Accepted, Declined, Used;
	}

	/// <summary>An inbox notification, shown between After and Before.</summary>
	public sealed class Notification
	{
		public string ID, Message, Icon, SpeakerIcon, Action, Data;
		public DateTime After, Before;
	}

	/// <summary>The data file: players, requests, notifications, unique plates for sale (plate to price), sold plates (plate to owner).</summary>
	public sealed class Data
	{
		public List<Player> Players = new List<Player>();
		public List<Request> Requests = new List<Request>();
		public List<Notification> Notifications = new List<Notification>();
		public Dictionary<string, int> UniquePlates = new Dictionary<string, int>();
		public Dictionary<string, string> SoldPlates = new Dictionary<string, string>();
	}

	readonly HttpListener listener = new HttpListener();
	readonly string dataFile;
	readonly Data data;

	/// <summary>The base URL, e.g. http://127.0.0.1:5080 (what Config.ProfileServerUrl is set to).</summary>
	public string Url { get; }

	ProfileServer(int port, string dataFile)
	{
		this.dataFile = dataFile;
		data = JsonSerializer.Deserialize<Data>(File.ReadAllText(dataFile), FileFormat);
		Url = "http://127.0.0.1:" + port;
		listener.Prefixes.Add(Url + "/");
	}

	/// <summary>Loads the data file and starts answering on 127.0.0.1:port.</summary>
	public static ProfileServer Start(int port, string dataFile)
	{
		var server = new ProfileServer(port, dataFile);
		server.listener.Start();
		Task.Run(server.Serve);
		return server;
	}

	public void Stop()
	{
		listener.Close();
	}

	/// <summary>Runs until killed: --port N (else env PROFILE_SERVER_PORT, else 5080), --data PATH (else data.json beside the program).</summary>
	public static void Main(string[] args)
	{
		int p = Array.IndexOf(args, "--port"), d = Array.IndexOf(args, "--data");
		int port = int.Parse(p >= 0 ? args[p + 1] : Environment.GetEnvironmentVariable("PROFILE_SERVER_PORT") ?? "5080");
		var server = Start(port, d >= 0 ? args[d + 1] : Path.Combine(AppContext.BaseDirectory, "data.json"));
		Console.WriteLine("Profile server on " + server.Url);
		Thread.Sleep(Timeout.Infinite);
	}

	async Task Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = await listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			Answer(context);
		}
	}

	/// <summary>Answers one request; requests are answered one at a time, so the data needs no lock.</summary>
	void Answer(HttpListenerContext context)
	{
		var response = context.Response;
		try
		{
			var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
			object reply = Reply(context.Request.Url.AbsolutePath, form);
			if (reply == null)
			{
				response.StatusCode = 404;
			}
			else
			{
				response.ContentType = "application/json; charset=utf-8";
				response.OutputStream.Write(JsonSerializer.SerializeToUtf8Bytes(reply, ReplyFormat));
			}
		}
		catch (Exception e)
		{
			response.StatusCode = 500;
			Console.WriteLine(e);
		}
		response.Close();
	}

	object Reply(string path, System.Collections.Specialized.NameValueCollection form)
	{
		string name = form["name"];
		Player player = data.Players.Find(x => x.Name == name);
		string unknown = player == null ? "Unknown player: " + name : null;
		switch (path)
		{
			case "/Api/GetRequests":
				int last = int.TryParse(form["last_request_id"], out int id) ? id : 0;
				return new
				{
					Error = unknown,
					Requests = data.Requests.Where(r => player != null && (r.SenderName == name || r.ReceiverName == name) && r.ID > last)
						.Select(r => new { r.ID, r.Type, r.SenderName, r.SenderNickname, r.SenderFacebookID, r.Payload, r.Accepted, r.Declined, r.Used })
				};
			case "/Api/GetNotifications":
				DateTime now = DateTime.Now;
				return new
				{
					error = unknown,
					notifications = data.Notifications.Where(n => player != null && n.After <= now && now <= n.Before)
						.Select(n => new { n.ID, n.Message, n.Icon, n.SpeakerIcon, n.Action, n.Data, After = Date(n.After), Before = Date(n.Before) })
				};
			case "/Api/Friends":
				var ids = JsonDocument.Parse(form["req"]).RootElement.GetProperty("Friends").EnumerateArray().Select(e => e.GetString());
				return new
				{
					Error = unknown,
					Friends = ids.Select(fbid => data.Players.Find(x => x.FacebookID == fbid)).Where(f => player != null && f != null)
						.Select(f => new { FBID = f.FacebookID, f.Name, f.Nickname, f.LastHood, f.LastHoodPerformance, f.LastGarage, f.LastGaragePerformance, f.LastGame, f.LastGamePerformance, f.Trophies, f.League })
				};
			case "/Api/SuggestANumbers":
				return Plates(unknown, player == null ? null : Suggestions(form["number"] ?? ""));
			case "/Api/UniqueNumbers":
				return Plates(unknown, player == null ? null : data.UniquePlates.Select(u => (u.Key, u.Value)));
			case "/Api/BuyNumber":
				return player == null ? Bought(unknown, null) : Buy(form["number"], name);
		}
		return null;
	}

	static string Date(DateTime date)
	{
		return date.ToString(DateFormat, CultureInfo.InvariantCulture);
	}

	static object Plates(string error, IEnumerable<(string Number, int Money)> plates)
	{
		var numbers = (plates ?? []).Select(p => new { number = p.Number, money = p.Money });
		return error == null ? new { numbers } : new { error, numbers };
	}

	static object Bought(string error, string diff)
	{
		return new { error, diff };
	}

	/// <summary>Up to five plates made from the typed "CC_TEXT" (TEXT, TEXT1, TEXT7, 1TEXT, TEXT99, ...) that nobody owns.</summary>
	IEnumerable<(string, int)> Suggestions(string number)
	{
		int cut = number.IndexOf('_');
		string country = cut < 0 ? number : number.Substring(0, cut);
		string text = cut < 0 ? "" : number.Substring(cut + 1).ToUpperInvariant();
		if (text == "")
		{
			text = "RACER";
		}
		return new[] { text, text + "1", text + "7", "1" + text, text + "99", text + "2", text + "3", "7" + text, text + "5", text + "8" }
			.Select(t => country + "_" + t)
			.Where(p => !data.SoldPlates.ContainsKey(p) && !data.UniquePlates.ContainsKey(p))
			.Take(5)
			.Select(p => (p, Price(p)));
	}

	/// <summary>The price of a plate that is not in the unique list: the shorter its text, the dearer.</summary>
	static int Price(string plate)
	{
		return Math.Max(500, 5000 - 500 * (plate.Length - plate.IndexOf('_') - 1));
	}

	/// <summary>Sells the plate to the player, writes the data file back, and answers the diff that adds the plate and takes the money.</summary>
	object Buy(string plate, string name)
	{
		if (plate == null || data.SoldPlates.ContainsKey(plate))
		{
			return Bought("Number plate already sold: " + plate, null);
		}
		int price = data.UniquePlates.Remove(plate, out int unique) ? unique : Price(plate);
		data.SoldPlates[plate] = name;
		File.WriteAllText(dataFile, Header + JsonSerializer.Serialize(data, FileFormat));
		return Bought(null, JsonSerializer.Serialize(new[]
		{
			new { Op = "AddNumberPlate", Key = plate, Amount = 0 },
			new { Op = "Money", Key = "", Amount = -price }
		}, ReplyFormat));
	}
}
