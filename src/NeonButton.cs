/*
 * Marks a selectable list item: the icon_d overlay follows selection, and children named
 * "iconBought" are toggled.
 */
using UnityEngine;

public class NeonButton : MonoBehaviour {

	public UITextureDynamic icon = null;
	public UITextureDynamic icon_d = null;

	public int index;
	
	public void OnUnSelectItem()
	{
		// A null icon_d makes selecting and unselecting do nothing.
		if(icon_d != null)
			icon_d.enabled = false;
	}
	
	public void OnSelectItem()
	{
		if(icon_d != null)
			icon_d.enabled = true;
	}
	
	public void DisableBoughtIcon()
	{
		utiles.enableChildrenByName(transform, false, "iconBought");
	}
	
	public void EnableBoughtIcon()
	{
		utiles.enableChildrenByName(transform, true, "iconBought");
	}
}
