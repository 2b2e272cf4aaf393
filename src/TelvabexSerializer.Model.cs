using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The model's other half: the profile's items, drivers and friends, the snapshot's Write, and the type table.
/// An item hierarchy is written as its root's message (MarketItem: 1 Key, 2 DeliverAt) with the subtype as a
/// sub-message written first: 100 Car (whose message holds 100 CarV0), 101 ColorItem, 102 NeonColorItem,
/// 103 TireColorItem, 104 SmokeItem, 105 BundleItem; DriverItem likewise (1 Key, 100 DriverItemV0).
/// </summary>
public partial class TelvabexSerializer
{
	/// <summary>
	/// The key of each type the model serializes is its index here; MarketItem's kinds follow MarketItemKey.
	/// </summary>
	private static readonly Type[] KnownTypes =
	{
		typeof(TelvabexProfile.SnapshotV0), typeof(TelvabexProfile.ProfileV0), typeof(TelvabexProfile.ProfileV0.Market),
		typeof(TelvabexProfile.ProfileV0.Market.Item), typeof(PBVector2), typeof(TelvabexProfile.FacebookFriend),
		typeof(TelvabexProfile.DriverItem), typeof(TelvabexProfile.DriverItemV0), typeof(TelvabexProfile.MarketItem),
		typeof(TelvabexProfile.Car), typeof(TelvabexProfile.CarV0), typeof(TelvabexProfile.ColorItem),
		typeof(TelvabexProfile.NeonColorItem), typeof(TelvabexProfile.TireColorItem), typeof(TelvabexProfile.SmokeItem),
		typeof(TelvabexProfile.BundleItem)
	};

	private const int MarketItemKey = 8;

	/// <summary>
	/// A type outside the table gets -1, which TypeModel reports as an unknown type.
	/// </summary>
	protected override int GetKeyImpl(Type type)
	{
		return Array.IndexOf(KnownTypes, type);
	}

	/// <summary>
	/// TypeModel.Serialize(stream, value) lands here with the key of value's class; subclasses are written by
	/// their hierarchy root's Write.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		switch (key)
		{
		case 0:
			Write((TelvabexProfile.SnapshotV0)value, dest);
			break;
		case 1:
			Write((TelvabexProfile.ProfileV0)value, dest);
			break;
		case 2:
			Write((TelvabexProfile.ProfileV0.Market)value, dest);
			break;
		case 3:
			Write((TelvabexProfile.ProfileV0.Market.Item)value, dest);
			break;
		case 4:
			Write((PBVector2)value, dest);
			break;
		case 5:
			Write((TelvabexProfile.FacebookFriend)value, dest);
			break;
		case 6:
		case 7:
			Write((TelvabexProfile.DriverItem)value, dest);
			break;
		default:
			Write((TelvabexProfile.MarketItem)value, dest);
			break;
		}
	}

	/// <summary>
	/// TypeModel.Deserialize(stream, value, type) lands here; a null value makes a new instance (a default vector).
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoReader source)
	{
		switch (key)
		{
		case 0:
			return Read((TelvabexProfile.SnapshotV0)value, source);
		case 1:
			return Read((TelvabexProfile.ProfileV0)value, source);
		case 2:
			return Read((TelvabexProfile.ProfileV0.Market)value, source);
		case 3:
			return Read((TelvabexProfile.ProfileV0.Market.Item)value, source);
		case 4:
			return Read((value == null) ? default(PBVector2) : (PBVector2)value, source);
		case 5:
			return Read((TelvabexProfile.FacebookFriend)value, source);
		case 6:
		case 7:
			return Read((TelvabexProfile.DriverItem)value, source);
		default:
			return Read((TelvabexProfile.MarketItem)value, source);
		}
	}

	/// <summary>
	/// Writes the fields Read(SnapshotV0) reads, with their numbers and wire types. Zero numbers and null
	/// strings are omitted; array entries are written one header each (unpacked), zeros included.
	/// </summary>
	private static void Write(TelvabexProfile.SnapshotV0 snapshotV, ProtoWriter protoWriter)
	{
		Type type = snapshotV.GetType();
		if (type != typeof(TelvabexProfile.SnapshotV0))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TelvabexProfile.SnapshotV0), type);
		}
		WriteField(1, snapshotV.Name, protoWriter);
		WriteField(2, snapshotV.NickName, protoWriter);
		WriteField(3, snapshotV.XP, protoWriter);
		WriteField(4, snapshotV.Trophy, protoWriter);
		WriteField(5, snapshotV.Money, protoWriter);
		WriteField(6, snapshotV.Gems, protoWriter);
		WriteField(7, snapshotV.Fuel, protoWriter);
		WriteField(8, snapshotV.MaxFuel, protoWriter);
		if (snapshotV.Cars != null)
		{
			foreach (TelvabexProfile.Car car in snapshotV.Cars)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, protoWriter);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(car, protoWriter);
				Write(car, protoWriter);
				ProtoWriter.EndSubItem(subItemToken, protoWriter);
			}
		}
		WriteField(10, snapshotV.PrimaryCar, protoWriter);
		if (snapshotV.Drivers != null)
		{
			foreach (TelvabexProfile.DriverItem driverItem in snapshotV.Drivers)
			{
				ProtoWriter.WriteFieldHeader(11, WireType.String, protoWriter);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(driverItem, protoWriter);
				Write(driverItem, protoWriter);
				ProtoWriter.EndSubItem(subItemToken, protoWriter);
			}
		}
		WriteField(12, snapshotV.PrimaryDriver, protoWriter);
		if (snapshotV.NumberPlates != null)
		{
			foreach (string plate in snapshotV.NumberPlates)
			{
				ProtoWriter.WriteFieldHeader(13, WireType.String, protoWriter);
				ProtoWriter.WriteString(plate, protoWriter);
			}
		}
		WriteField(14, snapshotV.CountryCode, protoWriter);
		WriteField(15, snapshotV.Description, protoWriter);
		WriteField(16, snapshotV.Photo, protoWriter);
		WriteField(17, snapshotV.NumOfWins, protoWriter);
		WriteField(18, snapshotV.NumOfLoses, protoWriter);
		WriteInts(21, snapshotV.PlayingCars, protoWriter);
		WriteInts(22, snapshotV.PlayingDrivers, protoWriter);
		WriteField(23, snapshotV.LastHood, protoWriter);
		WriteField(24, snapshotV.Nitro, protoWriter);
		WriteField(25, snapshotV.SpecialFuel, protoWriter);
		WriteField(26, snapshotV.Gender, protoWriter);
		WriteField(27, snapshotV.FBId, protoWriter);
		WriteField(28, snapshotV.LastUnlockedHood, protoWriter);
		WriteField(29, snapshotV.NumOfAttackWin, protoWriter);
		WriteField(30, snapshotV.NumOfDefenceWin, protoWriter);
		WriteField(31, snapshotV.NumOfAttackLose, protoWriter);
		WriteField(32, snapshotV.NumOfDefenceLose, protoWriter);
		WriteField(33, snapshotV.League, protoWriter);
	}

	/// <summary>
	/// A car, wherever it stands (a snapshot's Cars), is written as its root's message, MarketItem's.
	/// </summary>
	private static void Write(TelvabexProfile.Car car, ProtoWriter protoWriter)
	{
		Write((TelvabexProfile.MarketItem)car, protoWriter);
	}

	/// <summary>
	/// Reads a car from its root's message; a message of another item kind makes the cast throw.
	/// </summary>
	private static TelvabexProfile.Car Read(TelvabexProfile.Car car, ProtoReader protoReader)
	{
		return (TelvabexProfile.Car)Read((TelvabexProfile.MarketItem)car, protoReader);
	}

	/// <summary>
	/// Writes the subtype's sub-message first, as protobuf-net does, so the reader makes the right class
	/// before the base fields land. A class outside the known kinds throws.
	/// </summary>
	private static void Write(TelvabexProfile.MarketItem marketItem, ProtoWriter protoWriter)
	{
		Type type = marketItem.GetType();
		if (Array.IndexOf(KnownTypes, type, MarketItemKey) < 0)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TelvabexProfile.MarketItem), type);
		}
		int subtype = marketItem switch
		{
			TelvabexProfile.Car => 100,
			TelvabexProfile.ColorItem => 101,
			TelvabexProfile.NeonColorItem => 102,
			TelvabexProfile.TireColorItem => 103,
			TelvabexProfile.SmokeItem => 104,
			TelvabexProfile.BundleItem => 105,
			_ => 0
		};
		if (subtype != 0)
		{
			ProtoWriter.WriteFieldHeader(subtype, WireType.String, protoWriter);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(null, protoWriter);
			if (marketItem is TelvabexProfile.CarV0 carV)
			{
				ProtoWriter.WriteFieldHeader(100, WireType.String, protoWriter);
				SubItemToken versionToken = ProtoWriter.StartSubItem(null, protoWriter);
				Write(carV, protoWriter);
				ProtoWriter.EndSubItem(versionToken, protoWriter);
			}
			else if (marketItem is TelvabexProfile.BundleItem bundleItem)
			{
				Write(bundleItem, protoWriter);
			}
			ProtoWriter.EndSubItem(subItemToken, protoWriter);
		}
		WriteField(1, marketItem.Key, protoWriter);
		DateTime deliverAt = marketItem.DeliverAt;
		if (deliverAt != DateTime.MinValue)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, protoWriter);
			BclHelpers.WriteDateTimeWithKind(deliverAt, protoWriter);
		}
	}

	/// <summary>
	/// Makes the class the subtype field names (merging into the instance passed in when it is of that
	/// class); base fields alone make a plain MarketItem.
	/// </summary>
	private static TelvabexProfile.MarketItem Read(TelvabexProfile.MarketItem marketItem, ProtoReader protoReader)
	{
		int field;
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 100:
			{
				TelvabexProfile.Car car = marketItem as TelvabexProfile.Car;
				SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
				// Car's own message holds only its version, CarV0, as field 100.
				int carField;
				while ((carField = protoReader.ReadFieldHeader()) > 0)
				{
					if (carField == 100)
					{
						SubItemToken versionToken = ProtoReader.StartSubItem(protoReader);
						car = Read(car as TelvabexProfile.CarV0, protoReader);
						ProtoReader.EndSubItem(versionToken, protoReader);
					}
					else
					{
						protoReader.SkipField();
					}
				}
				ProtoReader.EndSubItem(subItemToken, protoReader);
				if (car == null)
				{
					car = new TelvabexProfile.Car();
					ProtoReader.NoteObject(car, protoReader);
				}
				marketItem = car;
				break;
			}
			case 101:
			case 102:
			case 103:
			case 104:
			case 105:
			{
				SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
				marketItem = field switch
				{
					101 => ReadKind(marketItem as TelvabexProfile.ColorItem, protoReader),
					102 => ReadKind(marketItem as TelvabexProfile.NeonColorItem, protoReader),
					103 => ReadKind(marketItem as TelvabexProfile.TireColorItem, protoReader),
					104 => ReadKind(marketItem as TelvabexProfile.SmokeItem, protoReader),
					_ => Read(marketItem as TelvabexProfile.BundleItem, protoReader)
				};
				ProtoReader.EndSubItem(subItemToken, protoReader);
				break;
			}
			case 1:
				if (marketItem == null)
				{
					marketItem = new TelvabexProfile.MarketItem();
					ProtoReader.NoteObject(marketItem, protoReader);
				}
				marketItem.Key = protoReader.ReadString();
				break;
			case 2:
				if (marketItem == null)
				{
					marketItem = new TelvabexProfile.MarketItem();
					ProtoReader.NoteObject(marketItem, protoReader);
				}
				marketItem.DeliverAt = BclHelpers.ReadDateTime(protoReader);
				break;
			default:
				if (marketItem == null)
				{
					marketItem = new TelvabexProfile.MarketItem();
					ProtoReader.NoteObject(marketItem, protoReader);
				}
				protoReader.SkipField();
				break;
			}
		}
		if (marketItem == null)
		{
			marketItem = new TelvabexProfile.MarketItem();
			ProtoReader.NoteObject(marketItem, protoReader);
		}
		return marketItem;
	}

	/// <summary>
	/// The message of an item kind with no members of its own (a colour, neon, tire colour or smoke):
	/// makes the instance and skips whatever the message holds.
	/// </summary>
	private static T ReadKind<T>(T item, ProtoReader protoReader) where T : TelvabexProfile.MarketItem, new()
	{
		if (item == null)
		{
			item = new T();
			ProtoReader.NoteObject(item, protoReader);
		}
		while (protoReader.ReadFieldHeader() > 0)
		{
			protoReader.SkipField();
		}
		return item;
	}

	/// <summary>
	/// CarV0's own fields: 1 Model, 2 NumberPlate, 3 BuyFromInApp, 4 TopSpeed, 5 Acceleration, 6 BodyColors,
	/// 7 PrimaryColor, 8 NeonColorItems, 9 PrimaryNeonColor, 10 TireColors, 11 PrimaryTireColor, 12 SmokeItems,
	/// 13 PrimarySmoke, 14 Wheels, 15 PrimaryWheel; owned items as MarketItem messages.
	/// </summary>
	private static void Write(TelvabexProfile.CarV0 carV, ProtoWriter protoWriter)
	{
		WriteField(1, carV.Model, protoWriter);
		WriteField(2, carV.NumberPlate, protoWriter);
		if (carV.BuyFromInApp)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, protoWriter);
			ProtoWriter.WriteBoolean(true, protoWriter);
		}
		WriteField(4, carV.TopSpeed, protoWriter);
		WriteField(5, carV.Acceleration, protoWriter);
		WriteItems(6, carV.BodyColors, protoWriter);
		WriteField(7, carV.PrimaryColor, protoWriter);
		WriteItems(8, carV.NeonColorItems, protoWriter);
		WriteField(9, carV.PrimaryNeonColor, protoWriter);
		WriteItems(10, carV.TireColors, protoWriter);
		WriteField(11, carV.PrimaryTireColor, protoWriter);
		WriteItems(12, carV.SmokeItems, protoWriter);
		WriteField(13, carV.PrimarySmoke, protoWriter);
		if (carV.Wheels != null)
		{
			foreach (string wheel in carV.Wheels)
			{
				ProtoWriter.WriteFieldHeader(14, WireType.String, protoWriter);
				ProtoWriter.WriteString(wheel, protoWriter);
			}
		}
		WriteField(15, carV.PrimaryWheel, protoWriter);
	}

	/// <summary>
	/// Repeated item fields are appended to the car's lists, as the profile's lists are.
	/// </summary>
	private static TelvabexProfile.CarV0 Read(TelvabexProfile.CarV0 carV, ProtoReader protoReader)
	{
		if (carV == null)
		{
			carV = new TelvabexProfile.CarV0();
			ProtoReader.NoteObject(carV, protoReader);
		}
		int field;
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				carV.Model = protoReader.ReadString();
				break;
			case 2:
				carV.NumberPlate = protoReader.ReadString();
				break;
			case 3:
				carV.BuyFromInApp = protoReader.ReadBoolean();
				break;
			case 4:
				carV.TopSpeed = protoReader.ReadInt32();
				break;
			case 5:
				carV.Acceleration = protoReader.ReadInt32();
				break;
			case 6:
				ReadItems(carV.BodyColors ??= new List<TelvabexProfile.ColorItem>(), protoReader);
				break;
			case 7:
				carV.PrimaryColor = protoReader.ReadInt32();
				break;
			case 8:
				ReadItems(carV.NeonColorItems ??= new List<TelvabexProfile.NeonColorItem>(), protoReader);
				break;
			case 9:
				carV.PrimaryNeonColor = protoReader.ReadInt32();
				break;
			case 10:
				ReadItems(carV.TireColors ??= new List<TelvabexProfile.TireColorItem>(), protoReader);
				break;
			case 11:
				carV.PrimaryTireColor = protoReader.ReadInt32();
				break;
			case 12:
				ReadItems(carV.SmokeItems ??= new List<TelvabexProfile.SmokeItem>(), protoReader);
				break;
			case 13:
				carV.PrimarySmoke = protoReader.ReadInt32();
				break;
			case 14:
				(carV.Wheels ??= new List<string>()).Add(protoReader.ReadString());
				break;
			case 15:
				carV.PrimaryWheel = protoReader.ReadInt32();
				break;
			default:
				protoReader.SkipField();
				break;
			}
		}
		return carV;
	}

	/// <summary>
	/// A bundle's cars, as repeated field 1 of their market keys.
	/// </summary>
	private static void Write(TelvabexProfile.BundleItem bundleItem, ProtoWriter protoWriter)
	{
		if (bundleItem.Cars != null)
		{
			foreach (string car in bundleItem.Cars)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
				ProtoWriter.WriteString(car, protoWriter);
			}
		}
	}

	private static TelvabexProfile.BundleItem Read(TelvabexProfile.BundleItem bundleItem, ProtoReader protoReader)
	{
		if (bundleItem == null)
		{
			bundleItem = new TelvabexProfile.BundleItem();
			ProtoReader.NoteObject(bundleItem, protoReader);
		}
		int field;
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				(bundleItem.Cars ??= new List<string>()).Add(protoReader.ReadString());
				break;
			default:
				protoReader.SkipField();
				break;
			}
		}
		return bundleItem;
	}

	/// <summary>
	/// A driver: its version's sub-message (100 DriverItemV0) first, then 1 Key. Other classes throw.
	/// </summary>
	private static void Write(TelvabexProfile.DriverItem driverItem, ProtoWriter protoWriter)
	{
		Type type = driverItem.GetType();
		if (type != typeof(TelvabexProfile.DriverItem) && type != typeof(TelvabexProfile.DriverItemV0))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TelvabexProfile.DriverItem), type);
		}
		if (driverItem is TelvabexProfile.DriverItemV0 driverItemV)
		{
			ProtoWriter.WriteFieldHeader(100, WireType.String, protoWriter);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(null, protoWriter);
			WriteField(1, driverItemV.accuracy, protoWriter);
			WriteField(2, driverItemV.level, protoWriter);
			WriteField(3, driverItemV.AttackEnemyMinDist, protoWriter);
			WriteField(4, driverItemV.distance, protoWriter);
			ProtoWriter.EndSubItem(subItemToken, protoWriter);
		}
		WriteField(1, driverItem.Key, protoWriter);
	}

	/// <summary>
	/// DriverItemV0's fields (1 accuracy, 2 level, 3 AttackEnemyMinDist, 4 distance) come in field 100;
	/// without it a plain DriverItem is made.
	/// </summary>
	private static TelvabexProfile.DriverItem Read(TelvabexProfile.DriverItem driverItem, ProtoReader protoReader)
	{
		int field;
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			if (driverItem == null || (field == 100 && !(driverItem is TelvabexProfile.DriverItemV0)))
			{
				driverItem = (field == 100) ? new TelvabexProfile.DriverItemV0() : new TelvabexProfile.DriverItem();
				ProtoReader.NoteObject(driverItem, protoReader);
			}
			switch (field)
			{
			case 1:
				driverItem.Key = protoReader.ReadString();
				break;
			case 100:
			{
				TelvabexProfile.DriverItemV0 driverItemV = (TelvabexProfile.DriverItemV0)driverItem;
				SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
				int versionField;
				while ((versionField = protoReader.ReadFieldHeader()) > 0)
				{
					switch (versionField)
					{
					case 1:
						driverItemV.accuracy = protoReader.ReadInt32();
						break;
					case 2:
						driverItemV.level = protoReader.ReadInt32();
						break;
					case 3:
						driverItemV.AttackEnemyMinDist = protoReader.ReadDouble();
						break;
					case 4:
						driverItemV.distance = protoReader.ReadDouble();
						break;
					default:
						protoReader.SkipField();
						break;
					}
				}
				ProtoReader.EndSubItem(subItemToken, protoReader);
				break;
			}
			default:
				protoReader.SkipField();
				break;
			}
		}
		if (driverItem == null)
		{
			driverItem = new TelvabexProfile.DriverItem();
			ProtoReader.NoteObject(driverItem, protoReader);
		}
		return driverItem;
	}

	/// <summary>
	/// A friend: 1 FBId, 2 FBName, 3 FBPhotoUrl, 4 ProfileId, 5 LastHood, 6 LastHoodPerformance, 7 LastGarage,
	/// 8 LastGaragePerformance, 9 LastGame, 10 LastGamePerformance, 11 Trophies, 12 League, 13 photoWidth,
	/// 14 photoHeight, 15 Photo (bytes). The texture is made from Photo, so it is not written.
	/// </summary>
	private static void Write(TelvabexProfile.FacebookFriend facebookFriend, ProtoWriter protoWriter)
	{
		Type type = facebookFriend.GetType();
		if (type != typeof(TelvabexProfile.FacebookFriend))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TelvabexProfile.FacebookFriend), type);
		}
		WriteField(1, facebookFriend.FBId, protoWriter);
		WriteField(2, facebookFriend.FBName, protoWriter);
		WriteField(3, facebookFriend.FBPhotoUrl, protoWriter);
		WriteField(4, facebookFriend.ProfileId, protoWriter);
		WriteField(5, facebookFriend.LastHood, protoWriter);
		WriteField(6, facebookFriend.LastHoodPerformance, protoWriter);
		WriteField(7, facebookFriend.LastGarage, protoWriter);
		WriteField(8, facebookFriend.LastGaragePerformance, protoWriter);
		WriteField(9, facebookFriend.LastGame, protoWriter);
		WriteField(10, facebookFriend.LastGamePerformance, protoWriter);
		WriteField(11, facebookFriend.Trophies, protoWriter);
		WriteField(12, facebookFriend.League, protoWriter);
		WriteField(13, facebookFriend.photoWidth, protoWriter);
		WriteField(14, facebookFriend.photoHeight, protoWriter);
		if (facebookFriend.Photo != null)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.String, protoWriter);
			ProtoWriter.WriteBytes(facebookFriend.Photo, protoWriter);
		}
	}

	private static TelvabexProfile.FacebookFriend Read(TelvabexProfile.FacebookFriend facebookFriend, ProtoReader protoReader)
	{
		if (facebookFriend == null)
		{
			facebookFriend = new TelvabexProfile.FacebookFriend();
			ProtoReader.NoteObject(facebookFriend, protoReader);
		}
		int field;
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				facebookFriend.FBId = protoReader.ReadString();
				break;
			case 2:
				facebookFriend.FBName = protoReader.ReadString();
				break;
			case 3:
				facebookFriend.FBPhotoUrl = protoReader.ReadString();
				break;
			case 4:
				facebookFriend.ProfileId = protoReader.ReadString();
				break;
			case 5:
				facebookFriend.LastHood = protoReader.ReadInt32();
				break;
			case 6:
				facebookFriend.LastHoodPerformance = protoReader.ReadInt32();
				break;
			case 7:
				facebookFriend.LastGarage = protoReader.ReadInt32();
				break;
			case 8:
				facebookFriend.LastGaragePerformance = protoReader.ReadInt32();
				break;
			case 9:
				facebookFriend.LastGame = protoReader.ReadInt32();
				break;
			case 10:
				facebookFriend.LastGamePerformance = protoReader.ReadInt32();
				break;
			case 11:
				facebookFriend.Trophies = protoReader.ReadInt32();
				break;
			case 12:
				facebookFriend.League = protoReader.ReadInt32();
				break;
			case 13:
				facebookFriend.photoWidth = protoReader.ReadInt32();
				break;
			case 14:
				facebookFriend.photoHeight = protoReader.ReadInt32();
				break;
			case 15:
				// As protobuf-net does for bytes, a repeated field is appended to what is there.
				facebookFriend.Photo = ProtoReader.AppendBytes(facebookFriend.Photo, protoReader);
				break;
			default:
				protoReader.SkipField();
				break;
			}
		}
		return facebookFriend;
	}

	/// <summary>
	/// Writes each item of a list as its own field entry, in the item hierarchy's root message.
	/// </summary>
	private static void WriteItems<T>(int field, List<T> items, ProtoWriter protoWriter) where T : TelvabexProfile.MarketItem
	{
		if (items != null)
		{
			foreach (T item in items)
			{
				ProtoWriter.WriteFieldHeader(field, WireType.String, protoWriter);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(item, protoWriter);
				Write(item, protoWriter);
				ProtoWriter.EndSubItem(subItemToken, protoWriter);
			}
		}
	}

	/// <summary>
	/// Appends the consecutive entries of the current item field to the list.
	/// </summary>
	private static void ReadItems<T>(List<T> items, ProtoReader protoReader) where T : TelvabexProfile.MarketItem
	{
		int fieldNumber = protoReader.FieldNumber;
		do
		{
			TelvabexProfile.MarketItem instance = null;
			SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
			items.Add((T)Read(instance, protoReader));
			ProtoReader.EndSubItem(subItemToken, protoReader);
		}
		while (protoReader.TryReadFieldHeader(fieldNumber));
	}

	/// <summary>
	/// Writes the numbers unpacked, one Variant header each.
	/// </summary>
	private static void WriteInts(int field, int[] values, ProtoWriter protoWriter)
	{
		if (values != null)
		{
			foreach (int value in values)
			{
				ProtoWriter.WriteFieldHeader(field, WireType.Variant, protoWriter);
				ProtoWriter.WriteInt32(value, protoWriter);
			}
		}
	}

	/// <summary>
	/// The scalar writes: protobuf-net's implicit defaults (0, null) are omitted.
	/// </summary>
	private static void WriteField(int field, int value, ProtoWriter protoWriter)
	{
		if (value != 0)
		{
			ProtoWriter.WriteFieldHeader(field, WireType.Variant, protoWriter);
			ProtoWriter.WriteInt32(value, protoWriter);
		}
	}

	private static void WriteField(int field, double value, ProtoWriter protoWriter)
	{
		if (value != 0.0)
		{
			ProtoWriter.WriteFieldHeader(field, WireType.Fixed64, protoWriter);
			ProtoWriter.WriteDouble(value, protoWriter);
		}
	}

	private static void WriteField(int field, string value, ProtoWriter protoWriter)
	{
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(field, WireType.String, protoWriter);
			ProtoWriter.WriteString(value, protoWriter);
		}
	}
}
