using UnityEngine;

/// <summary>
/// The Facebook panel; its gift button is also clicked from the gifts list.
/// </summary>
public class FBGUI : MonoBehaviour
{
	public Action GiftButton;
}
