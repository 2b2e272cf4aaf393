/*
 * Builds a standalone race dashboard under "hud" and wires its parts into a speedMeterGUI. The
 * five bars each get ten "bar_cell" sprites plus lit and dark color arrays. The rolling counter
 * gets a "digits" source with one sprite per digit and five number slots plus a gear slot, each
 * holding three digit sprites.
 */
using UnityEngine;

/// <summary>
/// The race dashboard: a speedMeterGUI with its bars, rpm overlay and rolling speed counter wired.
/// </summary>
[Screen("hud")]
public static class HudScreen
{
	public static void Build()
	{
		GameObject hud = Scene.Make("hud");
		speedMeterGUI meter = hud.AddComponent<speedMeterGUI>();
		// Both RPM bars receive these same array instances, so a change made through one bar's
		// colors is seen by the other.
		Color[] lit = { Color.green, new Color(1, 1, 0, 1), Color.red };
		Color[] dark = { new Color(0.2f, 0.2f, 0.2f, 1) };
		meter.objects.leftRPMBar = Bar("leftRPMBar", hud, lit, dark);
		meter.objects.rightRPMBar = Bar("rightRPMBar", hud, lit, dark);
		meter.objects.petrolBar = Bar("petrolBar", hud, new[] { new Color(1, 0.5f, 0, 1) }, dark);
		meter.objects.batteryBar = Bar("batteryBar", hud, new[] { Color.green }, dark);
		meter.objects.tempratureBar = Bar("tempratureBar", hud, new[] { Color.red }, dark);
		meter.objects.rpmSprite = Scene.Make<UISprite>("rpmSprite", hud);
		meter.objects.rpmSprite.spriteName = "rpm_overlay";
		meter.objects.rpmMeter = Scene.Make("rpmMeter", hud);
		meter.objects.rpmNeedle = Scene.Make("rpmNeedle", hud);

		speedoCounterGUI counter = Scene.Make<speedoCounterGUI>("speedCounter", hud);
		meter.objects.speedCounter = counter;
		counter.sourceObject = Scene.Make("digits", counter.gameObject);
		for (int i = 0; i < 10; i++)
		{
			// Each source child is named by its digit alone ("0" to "9") and shows sprite
			// "digit_N".
			Scene.Make<UISprite>(i.ToString(), counter.sourceObject).spriteName = "digit_" + i;
		}
		counter.upNumbers = new[] { Number("up1", counter.gameObject), Number("up2", counter.gameObject) };
		counter.currentNumber = Number("current", counter.gameObject);
		counter.downNumbers = new[] { Number("down1", counter.gameObject), Number("down2", counter.gameObject) };
		counter.gear = Number("gear", counter.gameObject);
	}

	static progressBarGUI Bar(string name, GameObject parent, Color[] colors, Color[] dcolors)
	{
		progressBarGUI bar = Scene.Make<progressBarGUI>(name, parent);
		bar.colors = colors;
		bar.dcolors = dcolors;
		bar.smoothColoring = false;
		for (int i = 0; i < 10; i++)
		{
			Scene.Make<UISprite>("cell" + i, bar.gameObject).spriteName = "bar_cell";
		}
		return bar;
	}

	static speedoNumber Number(string name, GameObject parent)
	{
		speedoNumber number = Scene.Make<speedoNumber>(name, parent);
		// The loop runs i = 1, 2, 3, giving children digit1 to digit3 with no sprite name set.
		for (int i = 1; i < 4; i++)
		{
			Scene.Make<UISprite>("digit" + i, number.gameObject);
		}
		return number;
	}
}
