using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The root of the PDA's scrolled achievement list; holds the achievements it lists, in order.
/// </summary>
public class UIDraggableRoot : MonoBehaviour
{
	public List<TelvabexProfile.Achievement> Items = new List<TelvabexProfile.Achievement>();
}
