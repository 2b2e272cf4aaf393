/*
 * Creates the Facebook panel first, then the gifts list as a separate root object, gives each
 * button a child UILabel with its caption, and sets the grid to stack rows vertically.
 */
using UnityEngine;

/// <summary>
/// The received gifts list (RecieveGifts: grid "Gifts", "NoRequests", "RequestButton") beside the Facebook
/// panel FBGUI with its "GiftButton".
/// </summary>
[Screen("gifts")]
public static class GiftsScreen
{
	public static void Build()
	{
		FBGUI fb = Scene.Make<FBGUI>("FBGUI");
		fb.GiftButton = Scene.Make<Action>("GiftButton", fb.gameObject);
		Scene.Make<UILabel>("Label", fb.GiftButton.gameObject).text = "Send gifts";

		RecieveGifts gifts = Scene.Make<RecieveGifts>("gifts");
		gifts.DragCamera = Scene.Make<UIDraggableCamera>("GiftsCamera", gifts.gameObject);
		gifts.Offset = Scene.Make<UIGrid>("Gifts", gifts.gameObject);
		gifts.Offset.arrangement = UIGrid.Arrangement.Vertical;
		// NoRequests holds the label's GameObject rather than the UILabel, so the next line sets
		// the text through GetComponent.
		gifts.NoRequests = Scene.Make<UILabel>("NoRequests", gifts.gameObject).gameObject;
		gifts.NoRequests.GetComponent<UILabel>().text = "No gifts right now";
		gifts.RequestBtn = Scene.Make<Action>("RequestButton", gifts.gameObject);
		Scene.Make<UILabel>("Label", gifts.RequestBtn.gameObject).text = "Ask friends for gifts";
	}
}
