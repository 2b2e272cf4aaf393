/// <summary>
/// Frees memory between heavy screens.
/// </summary>
public static class MemoryManager
{
	public static void DoCleanup()
	{
		System.GC.Collect();
	}
}
