using UnityEngine;

/// <summary>
/// The clan panel; the mechanic screen hides its widget while open.
/// </summary>
public class ClanGui : MonoBehaviour
{
	static ClanGui instanse;

	/// <summary>The scene's clan panel: the one that woke last, or found again once that one is destroyed.</summary>
	public static ClanGui Instanse
	{
		get
		{
			if (!instanse)
				instanse = FindObjectOfType(typeof(ClanGui)) as ClanGui;
			return instanse;
		}
	}

	public Transform widget;

	void Awake()
	{
		instanse = this;
	}
}
