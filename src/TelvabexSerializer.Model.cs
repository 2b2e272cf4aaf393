using System;
using ProtoBuf;

/// <summary>
/// The model's reads and writes of the profile's base types and its type table; not generated yet.
/// </summary>
public partial class TelvabexSerializer
{
	private static TelvabexProfile.Car Read(TelvabexProfile.Car car, ProtoReader protoReader)
	{
		throw new NotImplementedException();
	}

	private static TelvabexProfile.DriverItem Read(TelvabexProfile.DriverItem driverItem, ProtoReader protoReader)
	{
		throw new NotImplementedException();
	}

	private static TelvabexProfile.FacebookFriend Read(TelvabexProfile.FacebookFriend facebookFriend, ProtoReader protoReader)
	{
		throw new NotImplementedException();
	}

	private static void Write(TelvabexProfile.FacebookFriend facebookFriend, ProtoWriter protoWriter)
	{
		throw new NotImplementedException();
	}

	private static TelvabexProfile.MarketItem Read(TelvabexProfile.MarketItem marketItem, ProtoReader protoReader)
	{
		throw new NotImplementedException();
	}

	private static void Write(TelvabexProfile.MarketItem marketItem, ProtoWriter protoWriter)
	{
		throw new NotImplementedException();
	}

	protected override int GetKeyImpl(Type type)
	{
		throw new NotImplementedException();
	}

	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		throw new NotImplementedException();
	}

	protected override object Deserialize(int key, object value, ProtoReader source)
	{
		throw new NotImplementedException();
	}
}
