using System.Collections.Generic;

/// <summary>
/// Helpers for lists built from server replies.
/// </summary>
public static class serverUtiles
{
	public static void AddRange<T>(List<T> dest, List<T> src)
	{
		if (src != null)
			dest.AddRange(src);
	}
}
