/*
 * Part of a protobuf-net TypeModel that decodes a SnapshotV0, ProfileV0, Market, Market.Item and
 * PBVector2, and encodes ProfileV0, Market, Market.Item and PBVector2, with one Read or Write
 * overload per type, chosen by parameter type. Each Read loops over field headers until the reader
 * returns 0. It creates its target on the first field it sees and registers it with NoteObject,
 * then merges the wire data into it: scalars and strings overwrite, and repeated fields append to
 * what is already there. Writers emit each nested object as a length-delimited field 1 and call
 * the overload for that object's type, so a ProfileV0 or Market hands its list items to other
 * Write overloads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ProtoBuf.Meta;
using ProtoBuf;

public partial class TelvabexSerializer : TypeModel
{
	/// <summary>
	/// Decodes a SnapshotV0 message into snapshotV, or into a new instance when snapshotV is null,
	/// and returns the populated object. Field numbers 1 to 18 and 21 to 33 are mapped; 19, 20 and
	/// any other number fall to the default branch and are skipped.
	/// </summary>
	private static TelvabexProfile.SnapshotV0 Read(TelvabexProfile.SnapshotV0 snapshotV, ProtoReader protoReader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				// Each branch creates the object lazily, so a caller-supplied instance is updated
				// in place and only an absent one is allocated.
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					// NoteObject registers the new instance with the reader right after
					// construction, before any of its fields are read.
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				string name = protoReader.ReadString();
				// A null string leaves the existing Name unchanged instead of clearing it.
				if (name != null)
				{
					snapshotV.Name = name;
				}
				break;
			}
			case 2:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				string nickName = protoReader.ReadString();
				if (nickName != null)
				{
					snapshotV.NickName = nickName;
				}
				break;
			}
			case 3:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				// Doubles are assigned unconditionally, so a later occurrence of the same field
				// overwrites an earlier one.
				snapshotV.XP = protoReader.ReadDouble();
				break;
			case 4:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.Trophy = protoReader.ReadDouble();
				break;
			case 5:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.Money = protoReader.ReadDouble();
				break;
			case 6:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.Gems = protoReader.ReadDouble();
				break;
			case 7:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.Fuel = protoReader.ReadDouble();
				break;
			case 8:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.MaxFuel = protoReader.ReadDouble();
				break;
			case 9:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				// Cars is an array, so new entries are gathered in a list and merged into a fresh
				// array, with existing entries kept first.
				TelvabexProfile.CarV0[] cars = snapshotV.Cars;
				List<TelvabexProfile.CarV0> list = new List<TelvabexProfile.CarV0>();
				// The field number is remembered so TryReadFieldHeader only consumes following
				// headers that repeat it, reading a run of consecutive car entries in one pass.
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					// The sub-item is read into a null CarV0-typed variable through the Car
					// overload, and the result is cast to CarV0, which throws InvalidCastException
					// if that overload returns another Car type.
					TelvabexProfile.Car instance = null;
					// StartSubItem limits the reader to the nested message's length; EndSubItem
					// returns to the parent message afterward.
					SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
					TelvabexProfile.CarV0 carV = (TelvabexProfile.CarV0)Read(instance, protoReader);
					ProtoReader.EndSubItem(subItemToken, protoReader);
					list.Add(carV);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				// The variable is reused to hold the existing array length. Example: 2 cars
				// already present and 3 read now give an array of 5, with the old cars at indexes
				// 0 to 1 and the new ones at 2 to 4.
				fieldNumber = ((cars != null) ? cars.Length : 0);
				TelvabexProfile.CarV0[] array = new TelvabexProfile.CarV0[fieldNumber + list.Count];
				if (fieldNumber != 0)
				{
					cars.CopyTo(array, 0);
				}
				list.CopyTo(array, fieldNumber);
				if (array != null)
				{
					snapshotV.Cars = array;
				}
				break;
			}
			case 10:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.PrimaryCar = protoReader.ReadInt32();
				break;
			case 11:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				// Drivers follow the same append-to-array merge as Cars, casting each DriverItem
				// result to DriverItemV0.
				TelvabexProfile.DriverItemV0[] drivers = snapshotV.Drivers;
				List<TelvabexProfile.DriverItemV0> list = new List<TelvabexProfile.DriverItemV0>();
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					TelvabexProfile.DriverItem instance = null;
					SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
					TelvabexProfile.DriverItemV0 driverItemV = (TelvabexProfile.DriverItemV0)Read(instance, protoReader);
					ProtoReader.EndSubItem(subItemToken, protoReader);
					list.Add(driverItemV);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				fieldNumber = ((drivers != null) ? drivers.Length : 0);
				TelvabexProfile.DriverItemV0[] array = new TelvabexProfile.DriverItemV0[fieldNumber + list.Count];
				if (fieldNumber != 0)
				{
					drivers.CopyTo(array, 0);
				}
				list.CopyTo(array, fieldNumber);
				if (array != null)
				{
					snapshotV.Drivers = array;
				}
				break;
			}
			case 12:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.PrimaryDriver = protoReader.ReadInt32();
				break;
			case 13:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				// Number plates are unpacked repeated strings; a repeated field 13 run is appended
				// after any existing plates.
				string[] numberPlates = snapshotV.NumberPlates;
				List<string> list = new List<string>();
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					list.Add(protoReader.ReadString());
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				fieldNumber = ((numberPlates != null) ? numberPlates.Length : 0);
				string[] array = new string[fieldNumber + list.Count];
				if (fieldNumber != 0)
				{
					numberPlates.CopyTo(array, 0);
				}
				list.CopyTo(array, fieldNumber);
				if (array != null)
				{
					snapshotV.NumberPlates = array;
				}
				break;
			}
			case 14:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				string countryCode = protoReader.ReadString();
				if (countryCode != null)
				{
					snapshotV.CountryCode = countryCode;
				}
				break;
			}
			case 15:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				string description = protoReader.ReadString();
				if (description != null)
				{
					snapshotV.Description = description;
				}
				break;
			}
			case 16:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				string photo = protoReader.ReadString();
				if (photo != null)
				{
					snapshotV.Photo = photo;
				}
				break;
			}
			case 17:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.NumOfWins = protoReader.ReadInt32();
				break;
			case 18:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.NumOfLoses = protoReader.ReadInt32();
				break;
			case 21:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				int[] playingCars = snapshotV.PlayingCars;
				List<int> list = new List<int>();
				int fieldNumber;
				// Repeated ints can arrive either as individual varint fields or as one packed
				// length-delimited block; the wire type of the first header decides which path
				// reads them.
				if (protoReader.WireType != WireType.String)
				{
					// Unpacked form: one varint per header, consumed while the next header carries
					// the same field number.
					fieldNumber = protoReader.FieldNumber;
					do
					{
						list.Add(protoReader.ReadInt32());
					}
					while (protoReader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// Packed form: HasSubValue keeps reading varints until the block's length is
					// used up, so an empty block adds nothing.
					SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
					while (ProtoReader.HasSubValue(WireType.Variant, protoReader))
					{
						list.Add(protoReader.ReadInt32());
					}
					ProtoReader.EndSubItem(subItemToken, protoReader);
				}
				// Existing PlayingCars stay in front; for example [4] followed by packed [7, 9]
				// yields [4, 7, 9].
				fieldNumber = ((playingCars != null) ? playingCars.Length : 0);
				int[] array = new int[fieldNumber + list.Count];
				if (fieldNumber != 0)
				{
					playingCars.CopyTo(array, 0);
				}
				list.CopyTo(array, fieldNumber);
				if (array != null)
				{
					snapshotV.PlayingCars = array;
				}
				break;
			}
			case 22:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				// PlayingDrivers uses the same packed-or-unpacked handling and append merge as
				// PlayingCars.
				int[] playingDrivers = snapshotV.PlayingDrivers;
				List<int> list = new List<int>();
				int fieldNumber;
				if (protoReader.WireType != WireType.String)
				{
					fieldNumber = protoReader.FieldNumber;
					do
					{
						list.Add(protoReader.ReadInt32());
					}
					while (protoReader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
					while (ProtoReader.HasSubValue(WireType.Variant, protoReader))
					{
						list.Add(protoReader.ReadInt32());
					}
					ProtoReader.EndSubItem(subItemToken, protoReader);
				}
				fieldNumber = ((playingDrivers != null) ? playingDrivers.Length : 0);
				int[] array = new int[fieldNumber + list.Count];
				if (fieldNumber != 0)
				{
					playingDrivers.CopyTo(array, 0);
				}
				list.CopyTo(array, fieldNumber);
				if (array != null)
				{
					snapshotV.PlayingDrivers = array;
				}
				break;
			}
			case 23:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.LastHood = protoReader.ReadInt32();
				break;
			case 24:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.Nitro = protoReader.ReadDouble();
				break;
			case 25:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.SpecialFuel = protoReader.ReadDouble();
				break;
			case 26:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				string gender = protoReader.ReadString();
				if (gender != null)
				{
					snapshotV.Gender = gender;
				}
				break;
			}
			case 27:
			{
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				string fbId = protoReader.ReadString();
				if (fbId != null)
				{
					snapshotV.FBId = fbId;
				}
				break;
			}
			case 28:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.LastUnlockedHood = protoReader.ReadInt32();
				break;
			case 29:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.NumOfAttackWin = protoReader.ReadInt32();
				break;
			case 30:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.NumOfDefenceWin = protoReader.ReadInt32();
				break;
			case 31:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.NumOfAttackLose = protoReader.ReadInt32();
				break;
			case 32:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.NumOfDefenceLose = protoReader.ReadInt32();
				break;
			case 33:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				snapshotV.League = protoReader.ReadInt32();
				break;
			// Unknown field numbers still force the object to exist, then SkipField discards the
			// value according to its wire type.
			default:
				if (snapshotV == null)
				{
					snapshotV = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV, protoReader);
				}
				protoReader.SkipField();
				break;
			}
		}
		// An empty message reaches here without entering the loop, so a new instance is still
		// returned, never null.
		if (snapshotV == null)
		{
			snapshotV = new TelvabexProfile.SnapshotV0();
			ProtoReader.NoteObject(snapshotV, protoReader);
		}
		return snapshotV;
	}

	/// <summary>
	/// Encodes a ProfileV0; the only field written is FacebookGamePlayers, as repeated field 1.
	/// </summary>
	private static void Write(TelvabexProfile.ProfileV0 profileV, ProtoWriter protoWriter)
	{
		Type type = profileV.GetType();
		// Only the exact ProfileV0 type is accepted; a derived instance makes
		// ThrowUnexpectedSubtype throw before anything is written.
		if (type != typeof(TelvabexProfile.ProfileV0))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TelvabexProfile.ProfileV0), type);
		}
		List<TelvabexProfile.FacebookFriend> facebookGamePlayers = profileV.FacebookGamePlayers;
		// A null list writes nothing, and the loop makes an empty list write nothing too, so on
		// reading both give a profile whose list has no entries added.
		if (facebookGamePlayers != null)
		{
			List<TelvabexProfile.FacebookFriend>.Enumerator enumerator = facebookGamePlayers.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TelvabexProfile.FacebookFriend facebookFriend = enumerator.Current;
				// Each friend is its own field 1 entry with wire type String, the length-delimited
				// form a nested message needs.
				ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
				// StartSubItem and EndSubItem bracket the friend so its encoded length can be
				// written ahead of it.
				SubItemToken subItemToken = ProtoWriter.StartSubItem(facebookFriend, protoWriter);
				Write(facebookFriend, protoWriter);
				ProtoWriter.EndSubItem(subItemToken, protoWriter);
			}
		}
	}

	/// <summary>
	/// Decodes a ProfileV0, reading field 1 as a repeated FacebookFriend message and skipping all
	/// other fields.
	/// </summary>
	private static TelvabexProfile.ProfileV0 Read(TelvabexProfile.ProfileV0 profileV, ProtoReader protoReader)
	{
		int field;
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (profileV == null)
				{
					profileV = new TelvabexProfile.ProfileV0();
					ProtoReader.NoteObject(profileV, protoReader);
				}
				// The current list is reused and appended to; a new list is created only when the
				// property is null.
				List<TelvabexProfile.FacebookFriend> list = profileV.FacebookGamePlayers;
				List<TelvabexProfile.FacebookFriend> oldList = list;
				if (list == null)
				{
					list = new List<TelvabexProfile.FacebookFriend>();
				}
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					// Each friend is read into a fresh object rather than merged into an existing
					// list entry.
					TelvabexProfile.FacebookFriend instance = null;
					SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
					TelvabexProfile.FacebookFriend friend = Read(instance, protoReader);
					ProtoReader.EndSubItem(subItemToken, protoReader);
					list.Add(friend);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				// The property is reassigned only when a new list was created, because appending
				// to an existing list already changed the profile's own list. Example: a null
				// property gets a new list holding the friends read, while an existing list of 2
				// grows in place to 2 plus the new ones.
				List<TelvabexProfile.FacebookFriend> newList = ((oldList != list) ? list : null);
				if (newList != null)
				{
					profileV.FacebookGamePlayers = newList;
				}
				break;
			}
			default:
				if (profileV == null)
				{
					profileV = new TelvabexProfile.ProfileV0();
					ProtoReader.NoteObject(profileV, protoReader);
				}
				protoReader.SkipField();
				break;
			}
		}
		if (profileV == null)
		{
			profileV = new TelvabexProfile.ProfileV0();
			ProtoReader.NoteObject(profileV, protoReader);
		}
		return profileV;
	}

	/// <summary>
	/// Encodes a Market as repeated field 1, one length-delimited sub-item per Item, after the same
	/// exact-type check as ProfileV0.
	/// </summary>
	private static void Write(TelvabexProfile.ProfileV0.Market market, ProtoWriter protoWriter)
	{
		Type type = market.GetType();
		if (type != typeof(TelvabexProfile.ProfileV0.Market))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TelvabexProfile.ProfileV0.Market), type);
		}
		// Null items are not filtered here, so each entry is passed straight to the Item writer.
		List<TelvabexProfile.ProfileV0.Market.Item> items = market.Items;
		if (items != null)
		{
			List<TelvabexProfile.ProfileV0.Market.Item>.Enumerator enumerator = items.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TelvabexProfile.ProfileV0.Market.Item item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(item, protoWriter);
				Write(item, protoWriter);
				ProtoWriter.EndSubItem(subItemToken, protoWriter);
			}
		}
	}

	/// <summary>
	/// Decodes a Market, appending Items to any existing list with the same reassign-only-if-new
	/// rule as ProfileV0.
	/// </summary>
	private static TelvabexProfile.ProfileV0.Market Read(TelvabexProfile.ProfileV0.Market market, ProtoReader protoReader)
	{
		int field;
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (market == null)
				{
					market = new TelvabexProfile.ProfileV0.Market();
					ProtoReader.NoteObject(market, protoReader);
				}
				List<TelvabexProfile.ProfileV0.Market.Item> list = market.Items;
				List<TelvabexProfile.ProfileV0.Market.Item> oldList = list;
				if (list == null)
				{
					list = new List<TelvabexProfile.ProfileV0.Market.Item>();
				}
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					// Each item is decoded into a new Item rather than merged into one already in
					// the list.
					TelvabexProfile.ProfileV0.Market.Item instance = null;
					SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
					TelvabexProfile.ProfileV0.Market.Item item = Read(instance, protoReader);
					ProtoReader.EndSubItem(subItemToken, protoReader);
					list.Add(item);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				List<TelvabexProfile.ProfileV0.Market.Item> newList = ((oldList != list) ? list : null);
				if (newList != null)
				{
					market.Items = newList;
				}
				break;
			}
			default:
				if (market == null)
				{
					market = new TelvabexProfile.ProfileV0.Market();
					ProtoReader.NoteObject(market, protoReader);
				}
				protoReader.SkipField();
				break;
			}
		}
		if (market == null)
		{
			market = new TelvabexProfile.ProfileV0.Market();
			ProtoReader.NoteObject(market, protoReader);
		}
		return market;
	}

	/// <summary>
	/// Encodes an Item as its Data object in field 1; there is no exact-type check here, unlike the
	/// ProfileV0 and Market writers.
	/// </summary>
	private static void Write(TelvabexProfile.ProfileV0.Market.Item item, ProtoWriter protoWriter)
	{
		TelvabexProfile.MarketItem data = item.Data;
		// A null Data writes no field, producing an empty Item message.
		if (data != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(data, protoWriter);
			Write(data, protoWriter);
			ProtoWriter.EndSubItem(subItemToken, protoWriter);
		}
	}

	/// <summary>
	/// Decodes an Item whose only mapped field is the nested MarketItem in field 1.
	/// </summary>
	private static TelvabexProfile.ProfileV0.Market.Item Read(TelvabexProfile.ProfileV0.Market.Item item, ProtoReader protoReader)
	{
		int field;
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (item == null)
				{
					item = new TelvabexProfile.ProfileV0.Market.Item();
					ProtoReader.NoteObject(item, protoReader);
				}
				// The existing Data is passed to the MarketItem reader, so a repeated field 1
				// merges into the same object rather than replacing it.
				TelvabexProfile.MarketItem data = item.Data;
				SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
				TelvabexProfile.MarketItem marketItem = Read(data, protoReader);
				ProtoReader.EndSubItem(subItemToken, protoReader);
				// Data is replaced only when the nested reader returns a non-null object.
				if (marketItem != null)
				{
					item.Data = marketItem;
				}
				break;
			}
			default:
				if (item == null)
				{
					item = new TelvabexProfile.ProfileV0.Market.Item();
					ProtoReader.NoteObject(item, protoReader);
				}
				protoReader.SkipField();
				break;
			}
		}
		if (item == null)
		{
			item = new TelvabexProfile.ProfileV0.Market.Item();
			ProtoReader.NoteObject(item, protoReader);
		}
		return item;
	}

	/// <summary>
	/// Encodes a PBVector2 as two optional fixed 32-bit floats: x in field 1, y in field 2.
	/// </summary>
	private static void Write(PBVector2 vector, ProtoWriter protoWriter)
	{
		float x = vector.x;
		// Zero components are omitted, so (0, 0) encodes to an empty message and (3.5, 0) writes
		// only field 1.
		if (x != 0f)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, protoWriter);
			ProtoWriter.WriteSingle(x, protoWriter);
		}
		float y = vector.y;
		if (y != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, protoWriter);
			ProtoWriter.WriteSingle(y, protoWriter);
		}
	}

	/// <summary>
	/// PBVector2 is passed and returned by value, so the result must be taken from the return
	/// value; fields absent on the wire keep whatever values result came in with.
	/// </summary>
	private static PBVector2 Read(PBVector2 result, ProtoReader protoReader)
	{
		int field;
		while ((field = protoReader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				// ReadSingle reads the float for x, the Fixed32 value the writer produced; a later
				// repeat of field 1 overwrites the earlier value.
				result.x = protoReader.ReadSingle();
				break;
			case 2:
				result.y = protoReader.ReadSingle();
				break;
			// Unknown fields are skipped so extra data from other encoders does not stop decoding.
			default:
				protoReader.SkipField();
				break;
			}
		}
		return result;
	}
}
