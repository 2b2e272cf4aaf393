using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The colours behind the catalogue's keys ("Color_Red", "Neon_Blue", "Tire_Black", "Smoke_White"):
/// the word after the underscore names the colour. An unknown colour gives null.
/// </summary>
public static class CarColors
{
	static readonly Dictionary<string, Color> named = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase)
	{
		{ "Red", new Color(0.8f, 0.05f, 0.05f) },
		{ "Green", new Color(0.1f, 0.7f, 0.1f) },
		{ "Blue", new Color(0.1f, 0.2f, 0.85f) },
		{ "Yellow", new Color(0.95f, 0.85f, 0.1f) },
		{ "Orange", new Color(1f, 0.5f, 0f) },
		{ "Purple", new Color(0.5f, 0.1f, 0.6f) },
		{ "Pink", new Color(1f, 0.4f, 0.7f) },
		{ "Cyan", new Color(0f, 0.85f, 0.9f) },
		{ "Brown", new Color(0.45f, 0.25f, 0.1f) },
		{ "Gold", new Color(0.85f, 0.65f, 0.15f) },
		{ "Silver", new Color(0.75f, 0.75f, 0.78f) },
		{ "Gray", new Color(0.5f, 0.5f, 0.5f) },
		{ "Grey", new Color(0.5f, 0.5f, 0.5f) },
		{ "Black", new Color(0.05f, 0.05f, 0.05f) },
		{ "White", new Color(0.95f, 0.95f, 0.95f) },
	};

	public static CarColorStock getCarColorStock(string key)
	{
		Color c;
		return Lookup(key, out c) ? new CarColorStock { primaryColor = c, secondaryColor = Darker(c), reflectionColor = Lighter(c) } : null;
	}

	public static CarColorStock2 getCarColorStock2(string key)
	{
		Color c;
		return Lookup(key, out c) ? new CarColorStock2 { primaryColor = c, secondaryColor = Darker(c), reflectionColor = Lighter(c) } : null;
	}

	public static CarColorStock getNeonColorStocks(string key)
	{
		return getCarColorStock(key);
	}

	public static CarColorStock getSmokeColorStocks(string key)
	{
		return getCarColorStock(key);
	}

	static bool Lookup(string key, out Color c)
	{
		c = default(Color);
		string[] parts = key == null ? null : key.Split('_');
		return parts != null && parts.Length > 1 && named.TryGetValue(parts[1], out c);
	}

	static Color Darker(Color c)
	{
		return new Color(c.r * 0.5f, c.g * 0.5f, c.b * 0.5f, c.a);
	}

	static Color Lighter(Color c)
	{
		return new Color((c.r + 1f) * 0.5f, (c.g + 1f) * 0.5f, (c.b + 1f) * 0.5f, c.a);
	}
}
