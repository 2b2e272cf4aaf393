using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ProtoBuf.Meta;
using ProtoBuf;

public partial class TelvabexSerializer : TypeModel
{
	/// <summary>
	/// Reads a SnapshotV0 from the current message, filling the instance passed in or creating one
	/// on first need. A null input with an empty message still yields a fresh instance, so callers
	/// never get null back. Fields 19 and 20 have no case and fall to the default branch, where
	/// they are skipped like any unknown field.
	/// </summary>
	private static TelvabexProfile.SnapshotV0 Read(TelvabexProfile.SnapshotV0 snapshotV, ProtoReader protoReader)
	{
		int num;
		// ReadFieldHeader returns zero or less at the end of the message or sub-item, which ends
		// the loop. Fields may arrive in any order, and a repeated scalar field simply overwrites
		// the earlier value.
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// Each branch creates the instance lazily and registers it with NoteObject before
				// reading into it, so the reader can resolve references to this object while its
				// fields are still being read.
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV2 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV2, protoReader);
					snapshotV = snapshotV2;
				}
				TelvabexProfile.SnapshotV0 snapshotV46 = snapshotV;
				string name = protoReader.ReadString();
				// A null string leaves the existing Name in place rather than clearing it, so
				// merging into a populated snapshot keeps old values for absent text.
				if (name != null)
				{
					snapshotV46.Name = name;
					break;
				}
				break;
			}
			case 2:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV3 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV3, protoReader);
					snapshotV = snapshotV3;
				}
				TelvabexProfile.SnapshotV0 snapshotV4 = snapshotV;
				string text = protoReader.ReadString();
				if (text != null)
				{
					snapshotV4.NickName = text;
					break;
				}
				break;
			}
			case 3:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV5 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV5, protoReader);
					snapshotV = snapshotV5;
				}
				snapshotV.XP = protoReader.ReadDouble();
				break;
			case 4:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV6 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV6, protoReader);
					snapshotV = snapshotV6;
				}
				snapshotV.Trophy = protoReader.ReadDouble();
				break;
			case 5:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV7 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV7, protoReader);
					snapshotV = snapshotV7;
				}
				snapshotV.Money = protoReader.ReadDouble();
				break;
			case 6:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV8 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV8, protoReader);
					snapshotV = snapshotV8;
				}
				snapshotV.Gems = protoReader.ReadDouble();
				break;
			case 7:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV9 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV9, protoReader);
					snapshotV = snapshotV9;
				}
				snapshotV.Fuel = protoReader.ReadDouble();
				break;
			case 8:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV10 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV10, protoReader);
					snapshotV = snapshotV10;
				}
				snapshotV.MaxFuel = protoReader.ReadDouble();
				break;
			case 9:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV11 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV11, protoReader);
					snapshotV = snapshotV11;
				}
				TelvabexProfile.SnapshotV0 snapshotV12 = snapshotV;
				// Repeated fields append to whatever array is already on the object instead of
				// replacing it. Reading two messages into one snapshot, with 2 cars then 3 cars,
				// leaves Cars with 5 entries in that order.
				TelvabexProfile.CarV0[] cars = snapshotV12.Cars;
				List<TelvabexProfile.CarV0> list = new List<TelvabexProfile.CarV0>();
				// The field number is captured so that TryReadFieldHeader only consumes the next
				// header when it repeats this same field. Consecutive car entries are gathered in
				// one pass, and any other field is left for the outer loop.
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					List<TelvabexProfile.CarV0> list2 = list;
					TelvabexProfile.Car instance = null;
					SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
					// A null instance is passed so each car becomes a new object. The result is
					// cast to CarV0, so the shared Read overload must return that type for field 9
					// or the cast throws.
					TelvabexProfile.CarV0 carV = (TelvabexProfile.CarV0)Read(instance, protoReader);
					ProtoReader.EndSubItem(subItemToken, protoReader);
					list2.Add(carV);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				TelvabexProfile.CarV0[] array = cars;
				// A null existing array counts as length 0, so the copy below is skipped and only
				// the new items land at index 0.
				int num2 = ((array != null) ? array.Length : 0);
				fieldNumber = num2;
				TelvabexProfile.CarV0[] array2 = new TelvabexProfile.CarV0[num2 + list.Count];
				if (fieldNumber != 0)
				{
					cars.CopyTo(array2, 0);
				}
				// New items go after the existing ones. The start offset reuses fieldNumber, which
				// now holds the old array length, not a field number.
				list.CopyTo(array2, fieldNumber);
				TelvabexProfile.CarV0[] array3 = array2;
				if (array3 != null)
				{
					snapshotV12.Cars = array3;
					break;
				}
				break;
			}
			case 10:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV13 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV13, protoReader);
					snapshotV = snapshotV13;
				}
				snapshotV.PrimaryCar = protoReader.ReadInt32();
				break;
			case 11:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV14 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV14, protoReader);
					snapshotV = snapshotV14;
				}
				TelvabexProfile.SnapshotV0 snapshotV15 = snapshotV;
				TelvabexProfile.DriverItemV0[] drivers = snapshotV15.Drivers;
				List<TelvabexProfile.DriverItemV0> list3 = new List<TelvabexProfile.DriverItemV0>();
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					List<TelvabexProfile.DriverItemV0> list4 = list3;
					TelvabexProfile.DriverItem instance2 = null;
					SubItemToken subItemToken2 = ProtoReader.StartSubItem(protoReader);
					TelvabexProfile.DriverItemV0 driverItemV = (TelvabexProfile.DriverItemV0)Read(instance2, protoReader);
					ProtoReader.EndSubItem(subItemToken2, protoReader);
					list4.Add(driverItemV);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				TelvabexProfile.DriverItemV0[] array4 = drivers;
				int num3 = ((array4 != null) ? array4.Length : 0);
				fieldNumber = num3;
				TelvabexProfile.DriverItemV0[] array5 = new TelvabexProfile.DriverItemV0[num3 + list3.Count];
				if (fieldNumber != 0)
				{
					drivers.CopyTo(array5, 0);
				}
				list3.CopyTo(array5, fieldNumber);
				TelvabexProfile.DriverItemV0[] array6 = array5;
				if (array6 != null)
				{
					snapshotV15.Drivers = array6;
					break;
				}
				break;
			}
			case 12:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV16 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV16, protoReader);
					snapshotV = snapshotV16;
				}
				snapshotV.PrimaryDriver = protoReader.ReadInt32();
				break;
			case 13:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV17 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV17, protoReader);
					snapshotV = snapshotV17;
				}
				TelvabexProfile.SnapshotV0 snapshotV18 = snapshotV;
				string[] numberPlates = snapshotV18.NumberPlates;
				List<string> list5 = new List<string>();
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					// Each plate string is added as read, with no null check, unlike the
					// single-string fields above.
					list5.Add(protoReader.ReadString());
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				string[] array7 = numberPlates;
				int num4 = ((array7 != null) ? array7.Length : 0);
				fieldNumber = num4;
				string[] array8 = new string[num4 + list5.Count];
				if (fieldNumber != 0)
				{
					numberPlates.CopyTo(array8, 0);
				}
				list5.CopyTo(array8, fieldNumber);
				string[] array9 = array8;
				if (array9 != null)
				{
					snapshotV18.NumberPlates = array9;
					break;
				}
				break;
			}
			case 14:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV19 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV19, protoReader);
					snapshotV = snapshotV19;
				}
				TelvabexProfile.SnapshotV0 snapshotV20 = snapshotV;
				string text2 = protoReader.ReadString();
				if (text2 != null)
				{
					snapshotV20.CountryCode = text2;
					break;
				}
				break;
			}
			case 15:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV21 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV21, protoReader);
					snapshotV = snapshotV21;
				}
				TelvabexProfile.SnapshotV0 snapshotV22 = snapshotV;
				string text3 = protoReader.ReadString();
				if (text3 != null)
				{
					snapshotV22.Description = text3;
					break;
				}
				break;
			}
			case 16:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV23 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV23, protoReader);
					snapshotV = snapshotV23;
				}
				TelvabexProfile.SnapshotV0 snapshotV24 = snapshotV;
				string text4 = protoReader.ReadString();
				if (text4 != null)
				{
					snapshotV24.Photo = text4;
					break;
				}
				break;
			}
			case 17:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV25 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV25, protoReader);
					snapshotV = snapshotV25;
				}
				snapshotV.NumOfWins = protoReader.ReadInt32();
				break;
			case 18:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV26 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV26, protoReader);
					snapshotV = snapshotV26;
				}
				snapshotV.NumOfLoses = protoReader.ReadInt32();
				break;
			case 21:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV27 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV27, protoReader);
					snapshotV = snapshotV27;
				}
				TelvabexProfile.SnapshotV0 snapshotV28 = snapshotV;
				int[] playingCars = snapshotV28.PlayingCars;
				List<int> list6 = new List<int>();
				int num5;
				// Integer lists accept both encodings. A non-length-delimited wire type means one
				// varint per header (unpacked). WireType.String means a packed block read until
				// the sub-item runs out.
				if (protoReader.WireType != WireType.String)
				{
					num5 = protoReader.FieldNumber;
					do
					{
						list6.Add(protoReader.ReadInt32());
					}
					while (protoReader.TryReadFieldHeader(num5));
				}
				else
				{
					SubItemToken subItemToken3 = ProtoReader.StartSubItem(protoReader);
					// HasSubValue stops at the end of the packed block, so an empty packed block
					// adds nothing and still replaces the array with a copy of the same length.
					while (ProtoReader.HasSubValue(WireType.Variant, protoReader))
					{
						list6.Add(protoReader.ReadInt32());
					}
					ProtoReader.EndSubItem(subItemToken3, protoReader);
				}
				int[] array10 = playingCars;
				int num6 = ((array10 != null) ? array10.Length : 0);
				num5 = num6;
				int[] array11 = new int[num6 + list6.Count];
				if (num5 != 0)
				{
					playingCars.CopyTo(array11, 0);
				}
				list6.CopyTo(array11, num5);
				int[] array12 = array11;
				if (array12 != null)
				{
					snapshotV28.PlayingCars = array12;
					break;
				}
				break;
			}
			case 22:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV29 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV29, protoReader);
					snapshotV = snapshotV29;
				}
				TelvabexProfile.SnapshotV0 snapshotV30 = snapshotV;
				int[] playingDrivers = snapshotV30.PlayingDrivers;
				List<int> list7 = new List<int>();
				int num7;
				if (protoReader.WireType != WireType.String)
				{
					num7 = protoReader.FieldNumber;
					do
					{
						list7.Add(protoReader.ReadInt32());
					}
					while (protoReader.TryReadFieldHeader(num7));
				}
				else
				{
					SubItemToken subItemToken4 = ProtoReader.StartSubItem(protoReader);
					while (ProtoReader.HasSubValue(WireType.Variant, protoReader))
					{
						list7.Add(protoReader.ReadInt32());
					}
					ProtoReader.EndSubItem(subItemToken4, protoReader);
				}
				int[] array13 = playingDrivers;
				int num8 = ((array13 != null) ? array13.Length : 0);
				num7 = num8;
				int[] array14 = new int[num8 + list7.Count];
				if (num7 != 0)
				{
					playingDrivers.CopyTo(array14, 0);
				}
				list7.CopyTo(array14, num7);
				int[] array15 = array14;
				if (array15 != null)
				{
					snapshotV30.PlayingDrivers = array15;
					break;
				}
				break;
			}
			case 23:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV31 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV31, protoReader);
					snapshotV = snapshotV31;
				}
				snapshotV.LastHood = protoReader.ReadInt32();
				break;
			case 24:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV32 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV32, protoReader);
					snapshotV = snapshotV32;
				}
				snapshotV.Nitro = protoReader.ReadDouble();
				break;
			case 25:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV33 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV33, protoReader);
					snapshotV = snapshotV33;
				}
				snapshotV.SpecialFuel = protoReader.ReadDouble();
				break;
			case 26:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV34 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV34, protoReader);
					snapshotV = snapshotV34;
				}
				TelvabexProfile.SnapshotV0 snapshotV35 = snapshotV;
				string text5 = protoReader.ReadString();
				if (text5 != null)
				{
					snapshotV35.Gender = text5;
					break;
				}
				break;
			}
			case 27:
			{
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV36 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV36, protoReader);
					snapshotV = snapshotV36;
				}
				TelvabexProfile.SnapshotV0 snapshotV37 = snapshotV;
				string text6 = protoReader.ReadString();
				if (text6 != null)
				{
					snapshotV37.FBId = text6;
					break;
				}
				break;
			}
			case 28:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV38 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV38, protoReader);
					snapshotV = snapshotV38;
				}
				snapshotV.LastUnlockedHood = protoReader.ReadInt32();
				break;
			case 29:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV39 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV39, protoReader);
					snapshotV = snapshotV39;
				}
				snapshotV.NumOfAttackWin = protoReader.ReadInt32();
				break;
			case 30:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV40 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV40, protoReader);
					snapshotV = snapshotV40;
				}
				snapshotV.NumOfDefenceWin = protoReader.ReadInt32();
				break;
			case 31:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV41 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV41, protoReader);
					snapshotV = snapshotV41;
				}
				snapshotV.NumOfAttackLose = protoReader.ReadInt32();
				break;
			case 32:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV42 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV42, protoReader);
					snapshotV = snapshotV42;
				}
				snapshotV.NumOfDefenceLose = protoReader.ReadInt32();
				break;
			case 33:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV43 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV43, protoReader);
					snapshotV = snapshotV43;
				}
				snapshotV.League = protoReader.ReadInt32();
				break;
			// Unknown or retired field numbers are skipped instead of failing, so saves written
			// with more or fewer fields still load. The instance is still created, so a message
			// made only of unknown fields still yields an object.
			default:
				if (snapshotV == null)
				{
					TelvabexProfile.SnapshotV0 snapshotV44 = new TelvabexProfile.SnapshotV0();
					ProtoReader.NoteObject(snapshotV44, protoReader);
					snapshotV = snapshotV44;
				}
				protoReader.SkipField();
				break;
			}
		}
		if (snapshotV == null)
		{
			TelvabexProfile.SnapshotV0 snapshotV45 = new TelvabexProfile.SnapshotV0();
			ProtoReader.NoteObject(snapshotV45, protoReader);
			snapshotV = snapshotV45;
		}
		return snapshotV;
	}

	/// <summary>
	/// Writes each friend as its own field-1 entry, unpacked. A null list writes nothing, and an
	/// empty list writes the same as a null one, so the reader cannot tell them apart.
	/// </summary>
	private static void Write(TelvabexProfile.ProfileV0 profileV, ProtoWriter protoWriter)
	{
		Type type = profileV.GetType();
		// Only the exact ProfileV0 type is accepted. A subclass instance throws rather than being
		// written without its extra data.
		if (type != typeof(TelvabexProfile.ProfileV0))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TelvabexProfile.ProfileV0), type);
		}
		List<TelvabexProfile.FacebookFriend> facebookGamePlayers = profileV.FacebookGamePlayers;
		if (facebookGamePlayers != null)
		{
			List<TelvabexProfile.FacebookFriend>.Enumerator enumerator = facebookGamePlayers.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TelvabexProfile.FacebookFriend facebookFriend = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
				// StartSubItem/EndSubItem must bracket the nested Write so the length prefix for
				// the WireType.String header is filled in. Removing either one corrupts every byte
				// that follows.
				SubItemToken subItemToken = ProtoWriter.StartSubItem(facebookFriend, protoWriter);
				Write(facebookFriend, protoWriter);
				ProtoWriter.EndSubItem(subItemToken, protoWriter);
			}
		}
	}

	private static TelvabexProfile.ProfileV0 Read(TelvabexProfile.ProfileV0 profileV, ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (profileV == null)
				{
					TelvabexProfile.ProfileV0 profileV2 = new TelvabexProfile.ProfileV0();
					ProtoReader.NoteObject(profileV2, protoReader);
					profileV = profileV2;
				}
				TelvabexProfile.ProfileV0 profileV3 = profileV;
				// The original list reference is kept so the code can tell whether a new list had
				// to be created. Items are added into an existing list in place, and the property
				// is only assigned when the list is new.
				List<TelvabexProfile.FacebookFriend> list = profileV3.FacebookGamePlayers;
				List<TelvabexProfile.FacebookFriend> list2 = list;
				if (list == null)
				{
					list = new List<TelvabexProfile.FacebookFriend>();
				}
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					List<TelvabexProfile.FacebookFriend> list3 = list;
					TelvabexProfile.FacebookFriend instance = null;
					SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
					TelvabexProfile.FacebookFriend ffriend = (TelvabexProfile.FacebookFriend)Read(instance, protoReader);
					ProtoReader.EndSubItem(subItemToken, protoReader);
					list3.Add(ffriend);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				// A non-null result here means the list was freshly allocated and must be stored
				// back. When the object already owned a list it has been mutated directly and
				// needs no reassignment.
				List<TelvabexProfile.FacebookFriend> list4 = ((list2 != list) ? list : null);
				if (list4 != null)
				{
					profileV3.FacebookGamePlayers = list4;
					break;
				}
				break;
			}
			default:
				if (profileV == null)
				{
					TelvabexProfile.ProfileV0 profileV4 = new TelvabexProfile.ProfileV0();
					ProtoReader.NoteObject(profileV4, protoReader);
					profileV = profileV4;
				}
				protoReader.SkipField();
				break;
			}
		}
		if (profileV == null)
		{
			TelvabexProfile.ProfileV0 profileV5 = new TelvabexProfile.ProfileV0();
			ProtoReader.NoteObject(profileV5, protoReader);
			profileV = profileV5;
		}
		return profileV;
	}

	/// <summary>
	/// Writes market items as repeated field 1. A null item inside the list is passed to
	/// StartSubItem and the nested Write as-is.
	/// </summary>
	private static void Write(TelvabexProfile.ProfileV0.Market market, ProtoWriter protoWriter)
	{
		Type type = market.GetType();
		if (type != typeof(TelvabexProfile.ProfileV0.Market))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TelvabexProfile.ProfileV0.Market), type);
		}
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

	private static TelvabexProfile.ProfileV0.Market Read(TelvabexProfile.ProfileV0.Market market, ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (market == null)
				{
					TelvabexProfile.ProfileV0.Market market2 = new TelvabexProfile.ProfileV0.Market();
					ProtoReader.NoteObject(market2, protoReader);
					market = market2;
				}
				TelvabexProfile.ProfileV0.Market market3 = market;
				// Same in-place merge as the friend list: existing items are kept and new ones are
				// appended.
				List<TelvabexProfile.ProfileV0.Market.Item> list = market3.Items;
				List<TelvabexProfile.ProfileV0.Market.Item> list2 = list;
				if (list == null)
				{
					list = new List<TelvabexProfile.ProfileV0.Market.Item>();
				}
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					List<TelvabexProfile.ProfileV0.Market.Item> list3 = list;
					TelvabexProfile.ProfileV0.Market.Item instance = null;
					SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
					TelvabexProfile.ProfileV0.Market.Item item = (TelvabexProfile.ProfileV0.Market.Item)Read(instance, protoReader);
					ProtoReader.EndSubItem(subItemToken, protoReader);
					list3.Add(item);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				List<TelvabexProfile.ProfileV0.Market.Item> list4 = ((list2 != list) ? list : null);
				if (list4 != null)
				{
					market3.Items = list4;
					break;
				}
				break;
			}
			default:
				if (market == null)
				{
					TelvabexProfile.ProfileV0.Market market4 = new TelvabexProfile.ProfileV0.Market();
					ProtoReader.NoteObject(market4, protoReader);
					market = market4;
				}
				protoReader.SkipField();
				break;
			}
		}
		if (market == null)
		{
			TelvabexProfile.ProfileV0.Market market5 = new TelvabexProfile.ProfileV0.Market();
			ProtoReader.NoteObject(market5, protoReader);
			market = market5;
		}
		return market;
	}

	/// <summary>
	/// Data is the only field. When it is null nothing is written, so a read returns an Item whose
	/// Data was never set.
	/// </summary>
	private static void Write(TelvabexProfile.ProfileV0.Market.Item item, ProtoWriter protoWriter)
	{
		TelvabexProfile.MarketItem data = item.Data;
		if (data != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(data, protoWriter);
			Write(data, protoWriter);
			ProtoWriter.EndSubItem(subItemToken, protoWriter);
		}
	}

	private static TelvabexProfile.ProfileV0.Market.Item Read(TelvabexProfile.ProfileV0.Market.Item item, ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (item == null)
				{
					TelvabexProfile.ProfileV0.Market.Item item2 = new TelvabexProfile.ProfileV0.Market.Item();
					ProtoReader.NoteObject(item2, protoReader);
					item = item2;
				}
				TelvabexProfile.ProfileV0.Market.Item item3 = item;
				TelvabexProfile.MarketItem data = item3.Data;
				SubItemToken subItemToken = ProtoReader.StartSubItem(protoReader);
				// The existing Data is passed in, so a repeated field 1 merges into the same
				// MarketItem instead of replacing it. Data is only assigned when the nested read
				// returns non-null.
				TelvabexProfile.MarketItem marketItem = Read(data, protoReader);
				ProtoReader.EndSubItem(subItemToken, protoReader);
				if (marketItem != null)
				{
					item3.Data = marketItem;
					break;
				}
				break;
			}
			default:
				if (item == null)
				{
					TelvabexProfile.ProfileV0.Market.Item item4 = new TelvabexProfile.ProfileV0.Market.Item();
					ProtoReader.NoteObject(item4, protoReader);
					item = item4;
				}
				protoReader.SkipField();
				break;
			}
		}
		if (item == null)
		{
			TelvabexProfile.ProfileV0.Market.Item item5 = new TelvabexProfile.ProfileV0.Market.Item();
			ProtoReader.NoteObject(item5, protoReader);
			item = item5;
		}
		return item;
	}

	/// <summary>
	/// Zero components are omitted to save space. Reading falls back to whatever the target already
	/// holds, so a default vector reads back as 0, but merging into a non-zero vector keeps its old
	/// value for any omitted zero component.
	/// </summary>
	private static void Write(PBVector2 pBVector, ProtoWriter protoWriter)
	{
		float x = pBVector.x;
		if (x != 0f)
		{
			// Floats use Fixed32, always 4 bytes, so the reader must use ReadSingle with the same
			// wire type.
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, protoWriter);
			ProtoWriter.WriteSingle(x, protoWriter);
		}
		float y = pBVector.y;
		if (y != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, protoWriter);
			ProtoWriter.WriteSingle(y, protoWriter);
		}
	}

	/// <summary>
	/// PBVector2 is taken and returned by value here. The caller must use the return value, because
	/// the changes are made to a copy.
	/// </summary>
	private static PBVector2 Read(PBVector2 result, ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				result.x = protoReader.ReadSingle();
				break;
			case 2:
				result.y = protoReader.ReadSingle();
				break;
			default:
				protoReader.SkipField();
				break;
			}
		}
		return result;
	}
}
