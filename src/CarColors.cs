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
		{ "Purple", new Color(0.5f, 0.1f, 0.6f) },
		{ "Pink", new Color(1f, 0.4f, 0.7f) },
		{ "Gold", new Color(0.85f, 0.65f, 0.15f) },
		{ "Silver", new Color(0.75f, 0.75f, 0.78f) },
		{ "Gray", new Color(0.5f, 0.5f, 0.5f) },
		{ "Black", new Color(0.05f, 0.05f, 0.05f) },
		{ "White", new Color(0.95f, 0.95f, 0.95f) },
	};

	public static CarColorStock getCarColorStock(string key)
	{
		return Fill(new CarColorStock(), key);
	}

	public static CarColorStock2 getCarColorStock2(string key)
	{
		return Fill(new CarColorStock2(), key);
	}

	public static CarColorStock getNeonColorStocks(string key)
	{
		return getCarColorStock(key);
	}

	public static CarColorStock getSmokeColorStocks(string key)
	{
		return getCarColorStock(key);
	}

	/// <summary>The stock with the colours of the key's colour word, or null when it names none.</summary>
	static T Fill<T>(T stock, string key) where T : CarColorStock
	{
		Color c;
		string[] parts = key == null ? null : key.Split('_');
		if (parts == null || parts.Length < 2 || !named.TryGetValue(parts[1], out c))
		{
			return null;
		}
		stock.primaryColor = c;
		stock.secondaryColor = Darker(c);
		stock.reflectionColor = Lighter(c);
		return stock;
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
