using UnityEngine;

/// <summary>
/// On the country flags' table: lays the table out again once its scroll animation has finished.
/// </summary>
public class GridScrollFlagClip : MonoBehaviour
{
	public void OnTableAnimationFinished()
	{
		GetComponent<UITable>().Reposition();
	}
}
