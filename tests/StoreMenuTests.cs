/*
 * Drives the store through StoreScene the way a player would: each test seeds the apple count,
 * loads the scene, taps controls located by parsing the printed screen, and checks the screen,
 * PlayerPrefs and the log. Loading again mid-test shows what the saved prefs keep.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// PlayerPrefs, Event.current and the console are shared
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreMenuTests
{
	private StringWriter output = new StringWriter();
	private StoreScene scene;

	/// <summary>
	/// xUnit makes a new instance per test, so saved prefs and the purchase flag are reset each
	/// time and all console output, Debug.Log included, lands in output.
	/// </summary>
	public StoreMenuTests()
	{
		File.Delete("PlayerPrefs.txt");
		InAppPurchase.Paid = false;
		Console.SetOut(output);
	}

	void Open(int apples)
	{
		PlayerPrefs.SetInt("TotalBottles", apples);
		scene = StoreScene.Load();
	}

	string Screen()
	{
		output.GetStringBuilder().Clear();
		scene.Repaint();
		return output.ToString();
	}

	// Taps the control drawn with that content (in that item's row) where the screen shows it; gives what the tap logged
	string Tap(string content, string row = null)
	{
		// Each printed line is kind, content, x, y, width, height; the greedy content group still
		// stops before the four numbers, so text with spaces parses.
		var controls = Regex.Matches(Screen(), @"^\w+ (.+) (\S+) (\S+) (\S+) (\S+)$", RegexOptions.Multiline).Cast<Match>().ToList();
		float rowY = (row == null) ? 0 : Number(controls.First(control => control.Groups[1].Value == "\"" + row + "\""), 3);
		// The control nearest in y to the row's name label wins, or the topmost when no row is
		// given.
		Match tapped = controls.Where(control => control.Groups[1].Value == content).OrderBy(control => Math.Abs(Number(control, 3) - rowY)).First();
		output.GetStringBuilder().Clear();
		// Taps the rect's center: a control at (780, 20) sized 140 x 60 is tapped at (850, 50).
		scene.Tap(Number(tapped, 2) + Number(tapped, 4) / 2, Number(tapped, 3) + Number(tapped, 5) / 2);
		return output.ToString();
	}

	static float Number(Match control, int group)
	{
		return float.Parse(control.Groups[group].Value);
	}

	// The price, "Bought" or "Active" that an item's row shows
	static string Price(string screen, string row)
	{
		// Relies on the price label being printed on the line right after the row's name.
		return Regex.Match(screen, "Label \"" + row + "\" .*\nLabel \"(.*)\"").Groups[1].Value;
	}

	[Fact]
	public void OpeningTheStoreShowsItsScreen()
	{
		Open(1234);
		string screen = Screen();
		foreach(string shown in new[]{"\"1,234\"", "\"Back\"", "[banner]", "\"Powerups\"", "\"Vehicles & Lives\"", "\"Unlock Levels\"",
			"[icon-golden-staff]", "[icon-wormhole]", "[icon-megabottle]", "[icon-lion]", "[icon-dragon]", "[icon-hoverboard]", "[icon-stolencape]", "[icon-ufo]", "[icon-survival]"})
		{
			Assert.Contains(shown, screen);
		}
		Assert.Equal(new[]{"1,000", "1,000", "1,000", "1,000", "Active", "25,000", "30,000", "45,000", "50,000"},
			new[]{"Magnet", "Run", "Green Apple", "Shield", "Karpet", "Flying Horse", "Santa Sliegh", "Super Fly", "Survival Mode"}.Select(row => Price(screen, row)));
		// Nine rows less the Active Karpet leave eight Buy buttons.
		Assert.Equal(8, Regex.Matches(screen, "Button \"Buy\"").Count);
	}

	[Fact]
	public void UpgradingAPowerUpKeepsItsLevelPriceAndDurationUntilItIsBought()
	{
		// 37000 pays exactly for five upgrades, 1,000 then 36,000 over four more; with base 10 and
		// step 2, level 1 lasts 12 seconds and level 5 lasts 20.
		Open(37000);
		Tap("\"Buy\"", "Magnet");
		Assert.Equal(36000, StatsController.Instance.TotalBottles);
		Assert.Equal(PowerUp.BaseDurationTime + PowerUp.DurationTimeStepPerLevel, PlayerPrefs.GetInt("GoldenStaffDurationTime"));
		scene = StoreScene.Load();
		string screen = Screen();
		Assert.Equal("3,000", Price(screen, "Magnet"));
		Assert.Single(Regex.Matches(screen, @"\[level-on\]"));

		// The fourth buy here reaches the last level, which reports the full-upgrade achievement.
		string log = Tap("\"Buy\"", "Magnet") + Tap("\"Buy\"", "Magnet") + Tap("\"Buy\"", "Magnet") + Tap("\"Buy\"", "Magnet");
		Assert.Equal(0, StatsController.Instance.TotalBottles);
		Assert.Equal(PowerUp.BaseDurationTime + 5 * PowerUp.DurationTimeStepPerLevel, PlayerPrefs.GetInt("GoldenStaffDurationTime"));
		Assert.Contains("Social.ReportProgress 'in.ellavel.gangnamrun.fullyupgrademagnet'", log);
		scene = StoreScene.Load();
		Assert.Equal("Bought", Price(Screen(), "Magnet"));

		// No upgrade past the last level
		StatsController.Instance.TotalBottles = 15000;
		Tap("[options-button]", "Magnet");
		Assert.Equal(15000, StatsController.Instance.TotalBottles);
	}

	[Fact]
	public void BuyingAVehicleMakesItThePlayersVehicle()
	{
		// 25000 is exactly the Flying Horse price.
		Open(25000);
		Assert.False(StoreMenuController.IsVehicleBought(PersonController.PlayerVehicle.HoverBoard));
		Assert.True(StoreMenuController.IsVehicleBought(PersonController.PlayerVehicle.TheFatDragon));
		string log = Tap("\"Buy\"", "Flying Horse");
		string screen = Screen();
		Assert.Equal(0, StatsController.Instance.TotalBottles);
		Assert.Equal("Active", Price(screen, "Flying Horse"));
		// The earlier Active vehicle falls back to Bought.
		Assert.Equal("Bought", Price(screen, "Karpet"));
		Assert.Equal(1, PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey));
		Assert.True(StoreMenuController.IsVehicleBought(PersonController.PlayerVehicle.HoverBoard));
		Assert.Contains("Social.ReportProgress 'in.ellavel.gangnamrun.unlockhoverboard'", log);
	}

	[Fact]
	public void BuyingSurvivalModeKeepsItBought()
	{
		Open(50000);
		Tap("\"Buy\"", "Survival Mode");
		Assert.Equal(0, StatsController.Instance.TotalBottles);
		Assert.Equal(1, PlayerPrefs.GetInt("SurvivalModeIsBought"));
		Assert.Equal("Bought", Price(Screen(), "Survival Mode"));
	}

	[Fact]
	public void TooFewApplesShowTheGetAppleDialogThatOnlyOkCloses()
	{
		// 999 is one short of the cheapest price, so every Buy opens the dialog.
		Open(999);
		foreach(string row in new[]{"Magnet", "Flying Horse", "Survival Mode"})
		{
			Tap("\"Buy\"", row);
			// While the dialog is open the list is drawn disabled and MenuScreen uses up any tap
			// Ok misses, so Back and Buy log nothing, not even a click sound.
			Assert.Equal("", Tap("\"Back\"") + Tap("\"Buy\"", row));
			Assert.Contains("\"Get Apple\"", Screen());
			Tap("\"Ok\"");
			Assert.DoesNotContain("\"Get Apple\"", Screen());
		}
		Assert.Equal(999, StatsController.Instance.TotalBottles);
		Assert.Equal("1,000", Price(Screen(), "Magnet"));
	}

	[Fact]
	public void TappingARowChecksItAndABoughtVehicleBecomesActive()
	{
		PlayerPrefs.SetInt("HoverBoardIsBought", 1);
		Open(0);
		Tap("[button-background]", "Magnet");
		Assert.Contains("\"Increase the duration of the Magnet\"", Screen());
		Tap("[button-background]", "Santa Sliegh");
		// Santa Sliegh is not bought, so checking it leaves the vehicle at 0.
		Assert.Equal(0, PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey));
		Tap("[button-background]", "Flying Horse");
		string screen = Screen();
		Assert.DoesNotContain("\"Increase the duration of the Magnet\"", screen);
		Assert.Equal("Active", Price(screen, "Flying Horse"));
		Assert.Equal("Bought", Price(screen, "Karpet"));
		Assert.Equal(1, PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey));
	}

	[Fact]
	public void BackUnchecksAllAndReturnsToTheMainMenu()
	{
		Open(0);
		Tap("[button-background]", "Magnet");
		Tap("\"Back\"");
		// With the store inactive it gets no OnGUI, so a repaint prints only the header.
		Assert.True(scene.MainMenu.activeSelf);
		Assert.Equal("-- screen --\n", Screen());
		SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.Store);
		Assert.DoesNotContain("\"Increase the duration of the Magnet\"", Screen());
	}

	[Fact]
	public void TheBannerAddsApplesOnlyWhenTheStoreSaysPaid()
	{
		Open(0);
		Assert.Contains("InAppPurchase: buy 'com.ellavel.upgradeEverything1': unpaid", Tap("[banner]"));
		Assert.Equal(0, StatsController.Instance.TotalBottles);
		InAppPurchase.Paid = true;
		Tap("[banner]");
		// Paid is read on each request, so the same banner tap now adds 300,000.
		Assert.Equal(300000, StatsController.Instance.TotalBottles);
	}
}
