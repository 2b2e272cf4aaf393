/// <summary>
/// A gift row: who sent it and what it is, shown as a friend's activity row is.
/// </summary>
public class FBRecieveGift : FBFriendActivity
{
}
