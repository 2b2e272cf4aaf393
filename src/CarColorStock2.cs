using UnityEngine;

/// <summary>
/// The material colours of a rim (tire) colour.
/// </summary>
public class CarColorStock2
{
	public Color primaryColor;
	public Color secondaryColor;
	public Color reflectionColor;
}
