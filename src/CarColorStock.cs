using UnityEngine;

/// <summary>
/// The material colours of a paint, neon or smoke.
/// </summary>
public class CarColorStock
{
	public Color primaryColor;
	public Color secondaryColor;
	public Color reflectionColor;
}
