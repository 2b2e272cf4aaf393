using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// The profile server stand-in over HTTP: each test hosts it on a free port with a temp copy of its data file.
/// </summary>
public sealed class ProfileServerTests : IDisposable
{
	readonly string dataFile = Path.GetTempFileName();
	readonly ProfileServer server;
	readonly HttpClient http = new HttpClient();

	public ProfileServerTests()
	{
		File.Copy(Path.Combine(AppContext.BaseDirectory, "data.json"), dataFile, true);
		server = WorldTest.HostServer(dataFile);
	}

	public void Dispose()
	{
		server.Stop();
		http.Dispose();
		File.Delete(dataFile);
	}

	async Task<JsonElement> Post(string path, params string[] fields)
	{
		var form = new List<KeyValuePair<string, string>>();
		for (int i = 0; i < fields.Length; i += 2)
		{
			form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
		}
		var response = await http.PostAsync(server.Url + path, new FormUrlEncodedContent(form));
		response.EnsureSuccessStatusCode();
		return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
	}

	static string[] Strings(JsonElement array, string key)
	{
		return array.EnumerateArray().Select(e => e.GetProperty(key).ToString()).ToArray();
	}

	[Fact]
	public async Task GetRequests_GivesThosePlayerSentOrReceivedAboveTheID()
	{
		var reply = await Post("/Api/GetRequests", "name", "Racer", "last_request_id", "5");
		Assert.Equal(JsonValueKind.Null, reply.GetProperty("Error").ValueKind);
		var requests = reply.GetProperty("Requests");
		Assert.Equal(new[] { "6", "7", "8", "9", "10", "11" }, Strings(requests, "ID"));
		Assert.Equal(new[] { "ID", "Type", "SenderName", "SenderNickname", "SenderFacebookID", "Payload", "Accepted", "Declined", "Used" },
			requests[0].EnumerateObject().Select(p => p.Name));
		Assert.Equal("Racer", requests[1].GetProperty("SenderName").GetString());

		var all = (await Post("/Api/GetRequests", "name", "Racer", "last_request_id", "0")).GetProperty("Requests");
		Assert.Equal(Enumerable.Range(1, 11).Select(i => i.ToString()), Strings(all, "ID"));
		Assert.Equal(0, (await Post("/Api/GetRequests", "name", "Lonely", "last_request_id", "0")).GetProperty("Requests").GetArrayLength());
	}

	[Fact]
	public async Task Notifications_AreThoseValidNow()
	{
		var notifications = (await Post("/Api/GetNotifications", "name", "Racer")).GetProperty("notifications");
		Assert.Equal(new[] { "1", "2", "3", "4" }, Strings(notifications, "ID"));
		Assert.Equal(new[] { "LoadMarket", "LoadCalendar", "LoadCar", "LoadDriver" }, Strings(notifications, "Action"));
		Assert.Equal("2024-01-01T00:00:00", notifications[0].GetProperty("After").GetString());
	}

	[Fact]
	public async Task Friends_GivesThePlayersOfKnownIdsOnly()
	{
		var reply = await Post("/Api/Friends", "name", "Racer", "req", "{\"Friends\":[\"100002\",\"999999\",\"100004\"]}");
		var friends = reply.GetProperty("Friends");
		Assert.Equal(new[] { "100002", "100004" }, Strings(friends, "FBID"));
		Assert.Equal(new[] { "Ana", "Cleo" }, Strings(friends, "Name"));
		Assert.Equal(11, friends[0].EnumerateObject().Count());
	}

	[Fact]
	public async Task Suggestions_AreUnownedPlatesOfThatCountry()
	{
		var numbers = (await Post("/Api/SuggestANumbers", "name", "Racer", "number", "US_race")).GetProperty("numbers");
		string[] plates = Strings(numbers, "number");
		Assert.Equal(5, plates.Length);
		Assert.All(plates, p => Assert.Matches("^US_.*RACE", p));
		Assert.DoesNotContain("US_RACE", plates);
		Assert.DoesNotContain("US_RACE7", plates);
		Assert.All(numbers.EnumerateArray(), n => Assert.True(n.GetProperty("money").GetInt32() > 0));

		Assert.Equal(5, (await Post("/Api/SuggestANumbers", "name", "Racer", "number", "DE_")).GetProperty("numbers").GetArrayLength());
	}

	[Theory]
	[InlineData("/Api/GetRequests", "Error")]
	[InlineData("/Api/GetNotifications", "error")]
	[InlineData("/Api/Friends", "Error")]
	[InlineData("/Api/SuggestANumbers", "error")]
	[InlineData("/Api/BuyNumber", "error")]
	public async Task UnknownName_AnswersAnError(string path, string errorKey)
	{
		var reply = await Post(path, "name", "Nobody", "last_request_id", "0", "req", "{\"Friends\":[\"100002\"]}", "number", "US_BOSS");
		Assert.Contains("Nobody", reply.GetProperty(errorKey).GetString());
	}

	[Fact]
	public async Task BuyNumber_SellsAPlateOnceAndWritesTheDataFile()
	{
		var reply = await Post("/Api/BuyNumber", "name", "Racer", "number", "US_BOSS", "diff", "[]");
		Assert.Equal(JsonValueKind.Null, reply.GetProperty("error").ValueKind);
		var diff = JsonDocument.Parse(reply.GetProperty("diff").GetString()).RootElement;
		Assert.Equal(new[] { "AddNumberPlate", "Money" }, Strings(diff, "Op"));
		Assert.Equal(new[] { "US_BOSS", "" }, Strings(diff, "Key"));
		Assert.Equal(new[] { "0", "-5000" }, Strings(diff, "Amount"));

		var sold = JsonDocument.Parse(File.ReadAllText(dataFile), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
		Assert.Equal("Racer", sold.RootElement.GetProperty("SoldPlates").GetProperty("US_BOSS").GetString());
		Assert.DoesNotContain("US_BOSS", Strings((await Post("/Api/UniqueNumbers", "name", "Racer")).GetProperty("numbers"), "number"));

		var again = await Post("/Api/BuyNumber", "name", "Ana", "number", "US_BOSS", "diff", "[]");
		Assert.NotNull(again.GetProperty("error").GetString());
		Assert.Equal(JsonValueKind.Null, again.GetProperty("diff").ValueKind);
	}
}
