/// <summary>
/// The GUI theme resolution, part of the atlas paths "theme1/&lt;resolution&gt;/&lt;atlas&gt;".
/// </summary>
public static class QualityManager
{
	public static string gui_theme_reselution = "hd";
}
