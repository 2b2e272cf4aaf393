/*
 * Round-trips profile values through a fresh serializer per call. Bytes writes a value to a memory
 * stream, and Read parses bytes back as the given type. The tests compare the fields read back.
 * Three of them also check that writing the read value gives the same bytes, so any field that
 * reads but doesn't write back shows up. The last test appends unknown fields to real output to
 * show that reading skips them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelvabexProfile;
using Xunit;

/// <summary>
/// The profile serializer as a caller uses it: a new TelvabexSerializer writes a value to a stream and reads it back.
/// </summary>
public class SerializerTests
{
	static byte[] Bytes(object value)
	{
		MemoryStream stream = new MemoryStream();
		new TelvabexSerializer().Serialize(stream, value);
		// ToArray returns every byte written, whatever the stream's position.
		return stream.ToArray();
	}

	static T Read<T>(byte[] bytes)
	{
		// The new stream starts at position 0, so reading begins at the first byte.
		return (T)new TelvabexSerializer().Deserialize(new MemoryStream(bytes), null, typeof(T));
	}

	[Fact]
	public void SnapshotRoundTrips()
	{
		// A UTC time is used so the DateTimeKind can be checked after reading.
		DateTime delivery = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc);
		// Nests arrays of drivers and cars, each car holding its own item lists, so nested
		// messages and repeated fields are both exercised.
		SnapshotV0 snapshot = new SnapshotV0
		{
			Name = "Racer", Money = 2500, Gems = 7.5, PrimaryCar = 1, League = 3, NumberPlates = new[] { "US_ABC", "FR_XYZ" },
			PlayingCars = new[] { 0, 1 }, PlayingDrivers = new[] { 0 },
			Drivers = new[] { new DriverItemV0 { Key = "Driver_1", accuracy = 40, level = 2, distance = 3.5 } },
			Cars = new[]
			{
				new CarV0 { Key = "Car_1", Model = "M1", TopSpeed = 80, BodyColors = { new ColorItem { Key = "Red" } } },
				new CarV0
				{
					Key = "Car_2", NumberPlate = "US_ABC", PrimaryColor = 1, BodyColors = { new ColorItem { Key = "Red" }, new ColorItem { Key = "Blue", DeliverAt = delivery } },
					NeonColorItems = { new NeonColorItem { Key = "Neon" } }, SmokeItems = { new SmokeItem { Key = "Smoke" } }
				}
			}
		};
		byte[] bytes = Bytes(snapshot);
		SnapshotV0 read = Read<SnapshotV0>(bytes);
		Assert.Equal(new[] { "Car_1", "Car_2" }, read.Cars.Select(c => c.Key));
		Assert.Equal(new[] { "Red", "Blue" }, read.Cars[1].BodyColors.Select(c => c.Key));
		Assert.Equal(delivery, read.Cars[1].BodyColors[1].DeliverAt);
		// DateTime equality ignores Kind, so Kind is checked on its own.
		Assert.Equal(DateTimeKind.Utc, read.Cars[1].BodyColors[1].DeliverAt.Kind);
		Assert.Equal("Neon", read.Cars[1].NeonColorItems[0].Key);
		Assert.Equal("Driver_1", read.Drivers[0].Key);
		Assert.Equal(3.5, read.Drivers[0].distance);
		Assert.Equal(snapshot.NumberPlates, read.NumberPlates);
		Assert.Equal(snapshot.PlayingCars, read.PlayingCars);
		Assert.Equal(bytes, Bytes(read));
	}

	[Fact]
	public void GameFriendsRoundTrip()
	{
		ProfileV0 profile = new ProfileV0();
		profile.FacebookGamePlayers.Add(new FacebookFriend { FBId = "1", FBName = "Ann", ProfileId = "ann", Trophies = 12, League = 2, Photo = new byte[] { 1, 2, 3 } });
		// The second friend leaves FBName unset, and it must read back as null.
		profile.FacebookGamePlayers.Add(new FacebookFriend { FBId = "2", LastHood = 4, LastGamePerformance = 90 });
		ProfileV0 read = Read<ProfileV0>(Bytes(profile));
		Assert.Equal(new[] { "Ann", null }, read.FacebookGamePlayers.Select(f => f.FBName));
		Assert.Equal(new byte[] { 1, 2, 3 }, read.FacebookGamePlayers[0].Photo);
		Assert.Equal(90, read.FacebookGamePlayers[1].LastGamePerformance);
		Assert.Equal(Bytes(profile), Bytes(read));
	}

	[Fact]
	public void MarketItemsKeepTheirKind()
	{
		ProfileV0.Market market = new ProfileV0.Market();
		// Each item stores a different concrete type in Data, and reading must restore each type,
		// not just the shared base.
		market.Items.Add(new ProfileV0.Market.Item { Data = new CarV0 { Key = "Car_1", Acceleration = 60, BuyFromInApp = true, Wheels = { "W1" } } });
		market.Items.Add(new ProfileV0.Market.Item { Data = new ColorItem { Key = "Red" } });
		market.Items.Add(new ProfileV0.Market.Item { Data = new BundleItem { Key = "Pack", Cars = { "Car_1", "Car_2" } } });
		ProfileV0.Market read = Read<ProfileV0.Market>(Bytes(market));
		CarV0 car = Assert.IsType<CarV0>(read.Items[0].Data);
		Assert.True(car.BuyFromInApp);
		Assert.Equal(60, car.Acceleration);
		Assert.Equal("Red", Assert.IsType<ColorItem>(read.Items[1].Data).Key);
		Assert.Equal(new List<string> { "Car_1", "Car_2" }, Assert.IsType<BundleItem>(read.Items[2].Data).Cars);
		Assert.Equal(Bytes(market), Bytes(read));
	}

	[Fact]
	public void VectorRoundTrips()
	{
		// A negative value checks that float sign survives the round trip.
		PBVector2 read = Read<PBVector2>(Bytes(new PBVector2 { x = 1.5f, y = -2f }));
		Assert.Equal(1.5f, read.x);
		Assert.Equal(-2f, read.y);
	}

	[Fact]
	public void UnknownFieldIsSkipped()
	{
		// Field 50 as a varint (7) and field 19 as a string ("x"), neither known to the snapshot.
		byte[] bytes = Bytes(new SnapshotV0 { Name = "Racer", League = 3 }).Concat(new byte[] { 0x90, 0x03, 7, 0x9A, 0x01, 1, (byte)'x' }).ToArray();
		// The extra fields come after the real output, so the known fields are read first and the
		// rest must be skipped without throwing.
		SnapshotV0 read = Read<SnapshotV0>(bytes);
		Assert.Equal("Racer", read.Name);
		Assert.Equal(3, read.League);
	}
}
