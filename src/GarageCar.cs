using TelvabexProfile;

/// <summary>
/// The car shown in the garage: keeps the not-yet-bought look being previewed on it.
/// A preview lasts until the car's change events (fired with FirstTimeExecution) redraw its real look.
/// </summary>
public static class GarageCar
{
	/// <summary>Key of the car the previews are on.</summary>
	public static string PreviewCar;
	/// <summary>Keys of the previewed paint, neon, rim colour and smoke.</summary>
	public static string PreviewColor, PreviewNeon, PreviewRim, PreviewSmoke;

	public static void SetTemporaryCarColor(CarV0 car, ColorItem item)
	{
		PreviewCar = car?.Key;
		PreviewColor = item?.Key;
	}

	public static void SetTemporaryNeonColor(CarV0 car, NeonColorItem item)
	{
		PreviewCar = car?.Key;
		PreviewNeon = item?.Key;
	}

	public static void SetTemporaryRimColor(CarV0 car, TireColorItem item)
	{
		PreviewCar = car?.Key;
		PreviewRim = item?.Key;
	}

	public static void SetTemporaryCarSmoke(CarV0 car, SmokeItem item)
	{
		PreviewCar = car?.Key;
		PreviewSmoke = item?.Key;
	}
}
