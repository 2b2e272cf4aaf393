/*
 * Builds the hud screen, sets the speed meter's speed, gear, rpm and petrol values through Run
 * commands, then reads the dumped tree to check the speed digits, the gear digit, the coloured bar
 * cells and the rpm overlay. A second test checks the upper clamp on speed.
 */
using Xunit;

/// <summary>
/// The race dashboard, hosted through the Player's hud screen.
/// </summary>
public class HudTests : WorldTest
{
	[Fact]
	public void Dashboard_ShowsSpeedDigitsGearBarsAndRpmOverlay()
	{
		Build("hud");
		string shown = Run("set hud speedMeterGUI speedValue 57", "set hud speedMeterGUI gearValue 3",
			"set hud speedMeterGUI rpmValue 40", "set hud speedMeterGUI petrolValue 75", "wait 0.1", "show");

		// Digits are listed ones first, so 57 shows as digit1 7 and digit2 5. The up1 and down1
		// blocks below read 62 and 52, which is the speed plus and minus 5.
		Assert.Contains("current\n  digit1  sprite digit_7 rgba(1,1,1,1)\n  digit2  sprite digit_5 rgba(1,1,1,1)\n  digit3  sprite digit_0", Dedent(shown, "current"));
		Assert.Contains("up1\n  digit1  sprite digit_2 rgba(1,1,1,1)\n  digit2  sprite digit_6", Dedent(shown, "up1"));
		Assert.Contains("down1\n  digit1  sprite digit_2 rgba(1,1,1,1)\n  digit2  sprite digit_5", Dedent(shown, "down1"));
		Assert.Contains("gear\n  digit1  sprite digit_3", Dedent(shown, "gear"));
		Assert.Contains("cell3  sprite bar_cell rgba(0,1,0,1)\n    cell4  sprite bar_cell rgba(0.2,0.2,0.2,1)", shown);
		Assert.Contains("cell6  sprite bar_cell rgba(1,0.5,0,1)\n    cell7  sprite bar_cell rgba(0.2,0.2,0.2,1)", shown);
		Assert.Contains("rpmSprite  sprite rpm_overlay rgba(1,0,0,0.3)", shown);
	}

	[Fact]
	public void Speed_IsClampedTo999()
	{
		Build("hud");
		string shown = Run("set hud speedMeterGUI speedValue 1200", "wait 0.1", "show hud/speedCounter/current");

		// Splitting on the needle and subtracting one counts its occurrences: three digit_9
		// sprites means 1200 is drawn as 999.
		Assert.Equal(3, shown.Split("sprite digit_9").Length - 1);
	}

	static string Dedent(string shown, string from)
	{
		// Finds the named block at its four-space indent and pulls its six-space children back to
		// two, so expected text can be written short. Substring(4) drops the header's own indent,
		// and carriage returns are removed so Windows line endings still match. If the block is
		// missing, IndexOf gives -1 and Substring throws.
		int at = shown.IndexOf("    " + from + "\n");
		return shown.Substring(at).Replace("\n      ", "\n  ").Substring(4).Replace("\r", "");
	}
}
