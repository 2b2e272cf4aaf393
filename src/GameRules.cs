/// <summary>
/// Fixed game rules: the countries a plate can be bought for and the menu prefabs of each plate style.
/// </summary>
public static class GameRules
{
	/// <summary>A country that can be chosen for a plate.</summary>
	public class CountryInfo
	{
		public string Code;

		public CountryInfo(string code)
		{
			Code = code;
		}
	}

	/// <summary>A plate style and its menu prefabs (Resources paths): an owned plate, a plate for sale and the
	/// country flag. The styles share one set of prefabs; a plate's row is named after its number.</summary>
	public class NumberPlate
	{
		public string Code;
		public string MenuPrefab = "NumberPlate/Menu";
		public string MenuPrefabBuy = "NumberPlate/MenuBuy";
		public string MenuPrefabFlag = "NumberPlate/Flag";

		public NumberPlate(string code)
		{
			Code = code;
		}
	}

	/// <summary>Country codes of plates; the first is the country chosen at start.</summary>
	public static readonly string[] COUNTRIES = { "US", "GB", "DE", "FR", "IT", "ES", "CG" };

	/// <summary>Countries shown in the flag list. Only two-letter codes get a flag.</summary>
	public static readonly CountryInfo[] COUNTRY_INFOS =
	{
		new CountryInfo("US"),
		new CountryInfo("GB"),
		new CountryInfo("DE"),
		new CountryInfo("FR"),
		new CountryInfo("IT"),
		new CountryInfo("ES"),
		new CountryInfo("CG"),
		new CountryInfo("JP"),
		new CountryInfo("INT"),
		new CountryInfo("GB-WLS"),
	};

	/// <summary>Plate styles. "CG" is the generic style that other codes fall back to; it comes first,
	/// so a country without a style of its own borrows the generic flag.</summary>
	public static readonly NumberPlate[] NUMBERPLATES =
	{
		new NumberPlate("CG"),
		new NumberPlate("US"),
		new NumberPlate("GB"),
		new NumberPlate("DE"),
		new NumberPlate("FR"),
		new NumberPlate("IT"),
		new NumberPlate("ES"),
	};

	/// <summary>The country code of a plate number "CC_TEXT": the part before the first underscore.</summary>
	public static string NumberPlateCode(string number)
	{
		int i = number.IndexOf('_');
		return i < 0 ? number : number.Substring(0, i);
	}
}
