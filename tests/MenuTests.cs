/*
 * Sets stored preferences before loading, since the scene reads them as it starts. The tests then
 * drive the splash, Home and Loading scenes through Do and check the labels, sliders, enabled
 * buttons, preferences, log and quit flag that result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The splash, the loading scene and the Home menu.
public class MenuTests : Play
{
	[Fact]
	public void SplashOpensHomeAfterThreeSeconds ()
	{
		// The scene is still the splash at 2.9 s and has left it by 3.1 s.
		Do ("load Mnemonic", "wait 2.9");
		Assert.Equal ("Mnemonic", Application.loadedLevelName);
		Do ("wait 0.2");
		Assert.Equal ("Home", Application.loadedLevelName);
	}

	[Fact]
	public void PlayOpensLoadingWhichOpensGamePlay ()
	{
		// Each wait 0.02 covers at least one 1/60 s frame, so Loading hands over to GamePlay a
		// frame after it opens.
		Do ("load Home", "wait 0.02", "click Play", "wait 0.02");
		Assert.Equal ("Loading", Application.loadedLevelName);
		Do ("wait 0.02");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void StatsShowStoredValuesAndCreateMissingOnesAsZero ()
	{
		PlayerPrefs.SetInt ("LongestRun", 321);
		Do ("load Home", "wait 0.02", "click Stats");
		Assert.Equal ("Longest Run : 321", Text ("LongestRun"));
		Assert.Equal ("Total Games : 0", Text ("TotalGames"));
		Assert.True (PlayerPrefs.HasKey ("TotalGames"));
		Assert.Equal ("500", Text ("CoinLeft"));
		Assert.Equal ("5", Text ("PumpkinLeft"));
	}

	[Fact]
	public void StoreShowsPricesBarsAndEnablesOnlyAffordableUpgrades ()
	{
		// With 1000 coins, Shield at level 1 costs 1500 and is disabled, and Broom at level 0
		// costs 500 and is enabled. Magnet at level 5 has price 0 in the level table and is
		// disabled as well.
		PlayerPrefs.SetInt ("CoinLeft", 1000);
		PlayerPrefs.SetInt ("ShieldLevel", 1);
		PlayerPrefs.SetInt ("MagnetLevel", 5);
		Do ("load Home", "wait 0.02", "click Store");
		Assert.Equal ("1500", Text ("CoinShield"));
		Assert.Equal ("500", Text ("CoinBroom"));
		Assert.Equal (0.2f, Get<UISlider> ("I3").value, 3);
		Assert.Equal (0f, Get<UISlider> ("I1").value, 3);
		Assert.False (Find ("UpgradeShield").collider.enabled);
		Assert.False (Get<UISprite> ("SBS").enabled);
		Assert.True (Find ("UpgradeBroom").collider.enabled);
		Assert.True (Get<UISprite> ("BBS").enabled);
		Assert.False (Find ("UpgradeMagnet").collider.enabled);
		Assert.False (Get<UISprite> ("MBS").enabled);
	}

	[Fact]
	public void UpgradesSpendThePriceAndRaiseTheLevelOrOnlyLogWhenShort ()
	{
		// 1500 coins buy the three level-0 upgrades at 500 each and leave 0. Magnet then shows its
		// level-1 price, 1500.
		PlayerPrefs.SetInt ("CoinLeft", 1500);
		Do ("load Home", "wait 0.02", "click Inventory", "click UpgradeShield", "click UpgradeBroom", "click UpgradeMagnet");
		Assert.Equal (new [] { 1, 1, 1, 0 }, new [] { "ShieldLevel", "BroomLevel", "MagnetLevel", "CoinLeft" }.Select (Pref));
		Assert.Equal ("1500", Text ("CoinMagnet"));
		Assert.Equal (0.2f, Get<UISlider> ("I2").value, 3);
		Assert.Equal ("0", Text ("CoinLeft"));
		// With no coins left, the upgrade is refused and only its name is logged.
		Do ("click UpgradeBroom");
		Assert.Equal (1, Pref ("BroomLevel"));
		Assert.Contains ("UpgradeBroom", printed.ToString ());
		// At level 5 the price is 0, yet the click leaves the level at 5 and the coins at 0.
		PlayerPrefs.SetInt ("ShieldLevel", 5);
		Do ("click UpgradeShield");
		Assert.Equal (new [] { 5, 0 }, new [] { "ShieldLevel", "CoinLeft" }.Select (Pref));
	}

	[Fact]
	public void UserDataPricesAndDurationsFollowTheLevel ()
	{
		Do ("load Home", "wait 0.02");
		UserData data = Get<UserData> ("GameInfo");
		// Both are indexed by stored level 0 to 6. The price drops to 0 from level 5 and the
		// duration from level 6.
		int[] prices = { 500, 1500, 2500, 5000, 10000, 0, 0 }, times = { 7, 9, 12, 16, 21, 27, 0 };
		for (int level = 0; level < 7; level++)
		{
			PlayerPrefs.SetInt ("MagnetLevel", level);
			Assert.Equal (prices [level], data.getDataCoin ("MagnetLevel"));
			Assert.Equal (times [level], data.getDataTime ("MagnetLevel"));
		}
	}

	[Fact]
	public void OptionsShowAndStoreTheSlidersAndSetTheVolume ()
	{
		// Sound is stored from 0 to 100, and the volume is the stored value over 100, so 80 gives
		// 0.8.
		PlayerPrefs.SetInt ("Sound", 80);
		PlayerPrefs.SetInt ("Sensitivity", 20);
		Do ("load Home", "wait 0.02");
		Assert.Equal (0.8f, AudioListener.volume, 3);
		Do ("click Options");
		Assert.Equal (0.2f, Get<UISlider> ("SensitivityBar").value, 3);
		Assert.Equal (0.8f, Get<UISlider> ("SoundBar").value, 3);
		Do ("drag SoundBar 0.3");
		Assert.Equal (0.3f, AudioListener.volume, 3);
		// Slider values are stored times 100 and cut toward zero, so 0.567 gives 56, not 57.
		Do ("drag SensitivityBar 0.567", "click BackOption");
		Assert.Equal (30, Pref ("Sound"));
		Assert.Equal (56, Pref ("Sensitivity"));
	}

	[Fact]
	public void ObjectiveShowsTheChecksOfDoneObjectives ()
	{
		Do ("load Home", "wait 0.02", "click Objective");
		Assert.False (Get<UISprite> ("O2C").enabled);
		PlayerPrefs.SetInt ("O2", 1);
		// Reopening the panel reads O2 again, so its check appears while O1's stays hidden.
		Do ("click Objective");
		Assert.True (Get<UISprite> ("O2C").enabled);
		Assert.False (Get<UISprite> ("O1C").enabled);
	}

	[Fact]
	public void ShareOpensTheStoreLinkOrTheScoreCaptionAfterAGame ()
	{
		Do ("load Home", "wait 0.02", "click Share");
		Assert.Contains ("OpenURL http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/", printed.ToString ());
		// B kills, Cancel declines the revival, and by 2.1 s the run has ended, so Share now has a
		// score to post.
		Do ("load GamePlay", "wait 1", "hit B", "click Cancel", "wait 2.1");
		Runner.GameScore = 1234.6f;
		Do ("click Share");
		Assert.Contains ("OpenURL http://www.facebook.com/dialog/feed?", printed.ToString ());
		Assert.Contains ("&caption=I+have+scored+1235+", printed.ToString ());
	}

	[Fact]
	public void EscapeOnHomeQuitsAndMoreGemsOnlyLogs ()
	{
		Do ("load Home", "wait 0.02", "click MoreGems");
		Assert.Contains ("MoreGems", printed.ToString ());
		Assert.False (Engine.quit);
		// Only Escape sets the engine's quit flag; MoreGems leaves it false.
		Do ("key Escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void FirstStartCreatesTheDefaultsAndKeepsStoredValues ()
	{
		PlayerPrefs.SetInt ("CoinLeft", 42);
		Do ("load Home", "wait 0.02");
		string[] keys = { "Pumpkin", "CoinLeft", "ShieldLevel", "BroomLevel", "MagnetLevel", "Sensitivity", "Music", "Sound", "O1", "O6", "Tutorial" };
		// Missing keys are created as 5 pumpkins, 50 for sensitivity, music and sound, and 0
		// elsewhere. The stored 42 coins are kept.
		Assert.Equal (new [] { 5, 42, 0, 0, 0, 50, 50, 50, 0, 0, 0 }, keys.Select (Pref));
		Assert.All (keys, k => Assert.True (PlayerPrefs.HasKey (k)));
	}
}
