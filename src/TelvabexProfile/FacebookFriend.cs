namespace TelvabexProfile
{
	/// <summary>
	/// A Facebook friend (or the player himself) with the game progress shown next to him.
	/// </summary>
	public class FacebookFriend
	{
		public string FBId;
		public string FBName;
		public string FBPhotoUrl;
		public string ProfileId;
		public int LastHood;
		public int LastHoodPerformance;
		public int LastGarage;
		public int LastGaragePerformance;
		public int LastGame;
		public int LastGamePerformance;
		public int Trophies;
		public int League;
		public int photoWidth;
		public int photoHeight;
		/// <summary>The picture as PNG bytes.</summary>
		public byte[] Photo;
		public UnityEngine.Texture2D photoTexture;
	}
}
