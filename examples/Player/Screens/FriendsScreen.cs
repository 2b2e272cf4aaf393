using UnityEngine;

/// <summary>
/// The friends' activity list: FriendsLog fills the grid "Activity" from the profile server, under a draggable camera.
/// </summary>
[Screen("friends")]
public static class FriendsScreen
{
	public static void Build()
	{
		FriendsLog log = Scene.Make<FriendsLog>("friends");
		log.DragCamera = Scene.Make<UIDraggableCamera>("FriendsCamera", log.gameObject);
		log.Offset = Scene.Make<UIGrid>("Activity", log.gameObject);
		log.Offset.arrangement = UIGrid.Arrangement.Vertical;
	}
}
