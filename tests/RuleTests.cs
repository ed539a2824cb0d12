/*
 * Checks game rules through PlayerPrefs and the managers' myScript singletons: shop purchases and
 * upgrade caps, mission card unlocking, scene choice from mission codes and theme picks, score
 * steps, level end states and high score keeping. Each test sets prefs or fields, opens the menu
 * or a ride through the inherited helpers, acts, then asserts on pref strings, coins, UI state or
 * LoadingManager.SceneName.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	/// <summary>
	/// The scene name is Roads[r-1] + "_" + Times[t-1] with 1-based r and t, so r=2, t=3 gives
	/// "HighWay_Night".
	/// </summary>
	static readonly string[] Roads = { "City", "HighWay", "SnowLand", "Desert" }, Times = { "Day", "Evng", "Night" };

	[Fact]
	public void PurchasesAreRefusedWhenCoinsOnlyEqualThePrice()
	{
		Menu();
		UpgradeManager up = UpgradeManager.myScript;
		// By the test's premise each balance equals the item's price; the unchanged unlock strings
		// and the coin total show each buy is refused.
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 50);
		up.Check_PurchasePower();
		Assert.Equal("000", PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[0]));
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 150);
		up.Check_GlovePurchase(2);
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Gloves));
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 500);
		up.BtnAct_NextBike();
		up.Check_BikePurchase();
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(500, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
	}

	[Fact]
	public void UpgradesStopAtLevelThreeAndKeepTheCoins()
	{
		Menu();
		UpgradeManager up = UpgradeManager.myScript;
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 1000);
		// Twelve attempts from 1000 coins end at "333" with 100 left, so 900 is spent on nine
		// levels and each fourth attempt costs nothing.
		foreach (Action buy in new Action[] { up.Check_PurchasePower, up.Check_PurchaseHandling, up.Check_PurchaseBraking })
			for (int i = 0; i < 4; i++) buy();
		Assert.Equal("333", PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[0]));
		Assert.Equal(100, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
	}

	[Fact]
	public void MissionCardsUnlockUpToTheUnlockedCount()
	{
		// These prefs are set before Menu() so the cards are built from them.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 5);
		PlayerPrefs.SetInt(MyGamePrefs.MissionHS[4], 70);
		Menu();
		// Cards 4 to 6 sit at indices 3 to 5; with 5 unlocked, only card 6 shows children 0 and 4
		// and has its button off.
		for (int n = 4; n <= 6; n++)
		{
			GameObject card = UpgradeManager.myScript.AllMissions_ToGoUnlock[n - 1];
			Assert.Equal(n > 5, card.transform.GetChild(4).gameObject.activeSelf);
			Assert.Equal(n > 5, card.transform.GetChild(0).gameObject.activeSelf);
			Assert.Equal(n <= 5, card.GetComponent<UnityEngine.UI.Button>().enabled);
		}
		// Index 4 is mission 5, whose stored high score of 70 is shown.
		Assert.Equal("High Score\n70", UpgradeManager.myScript.AllMissions_ToGoUnlock[4].transform.GetChild(3).GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void MissionDigitsPickRoadTimeAndWay()
	{
		MenuManager menu = Menu();
		for (int r = 1; r <= 4; r++)
			for (int t = 1; t <= 3; t++)
			{
				// The code's digits are road, time and way; t%2+1 gives ways 2, 1, 2, so "132"
				// loads City_Night with way 2.
				menu.Load_Mission("" + r + t + (t % 2 + 1));
				menu.Load_GameForMissions();
				Assert.Equal(Roads[r - 1] + "_" + Times[t - 1], LoadingManager.SceneName);
				Assert.Equal(t % 2 + 1, MyGamePrefs.Sel_WayType);
			}
	}

	[Fact]
	public void ThemeAndTimeOfDayPickTheScene()
	{
		MenuManager menu = Menu();
		for (int r = 1; r <= 4; r++)
			for (int t = 1; t <= 3; t++)
			{
				menu.Check_Theme(r);
				menu.Check_ThemeTime(t);
				menu.Load_Theme();
				Assert.Equal(Roads[r - 1] + "_" + Times[t - 1], LoadingManager.SceneName);
			}
	}

	[Fact]
	public void ScoreGrowsBySpeedBandAndOneMoreInAWheelie()
	{
		GameManager game = Ride(2);
		// Below 50 adds 1, 50 to under 100 adds 2, 100 and up adds 3, and a wheelie adds one more,
		// so 150 in a wheelie adds 4.
		foreach (var (speed, wheelie, add) in new[] { (49.9f, false, 1), (50f, false, 2), (99.9f, false, 2), (100f, false, 3), (0f, true, 2), (50f, true, 3), (150f, true, 4) })
		{
			BikeManager.myScript.BikeCurrentSpeed = speed;
			BikeControls.myScript.Is_WheelieUsing = wheelie;
			game.Is_ScoreCanAdd = true;
			int before = game.GameScore;
			game.Call_Score();
			Assert.Equal(before + add, game.GameScore);
		}
		int last = game.GameScore;
		game.Call_Score();
		// After a call the score label holds the score as plain digits.
		Assert.Equal(last + "", BikeControls.myScript.Text_Score.text);
	}

	[Fact]
	public void FuelRunningOutAsTheDistanceIsReachedCompletesTheLevel()
	{
		GameManager game = Riding(1, 5);
		// Distance reached and fuel empty in the same frames yields LevelComplete, not a fail,
		// with the fail panel button hidden.
		BikeManager.myScript.TravelledDistance = 1f;
		Level_Info.myScript.m_FuelInfo.mf_FuelVal = 0f;
		Scenes.Run(0.1f);
		Assert.Equal(GameManager.GameState.LevelComplete, game.CurrentGameState);
		Assert.Equal("Mission Completed", game.Text_MissionState.text);
		Assert.False(game.Btn_Panel_LF.activeSelf);
	}

	[Fact]
	public void TimeBasedLevelFailsWhenTheTimerRunsOut()
	{
		GameManager game = Riding(1, 3);
		Assert.Equal(Level_Info.e_LevelType.TimeBased, Level_Info.myScript.m_LevelType);
		// Running 0.3 seconds takes a 0.15 timer past zero, yet the shown time stops at "0".
		BikeManager.myScript.mf_Timer = 0.15f;
		Scenes.Run(0.3f);
		Assert.Equal(GameManager.GameState.LevelFail, game.CurrentGameState);
		Assert.Equal("0", PlayAreaManager.myScript.Text_Time.text);
		Assert.True(game.Btn_Panel_LF.activeSelf);
	}

	[Fact]
	public void HighScoreIsKeptWhenTheNewScoreIsLower()
	{
		PlayerPrefs.SetInt(MyGamePrefs.MissionHS[0], 500);
		foreach (int score in new[] { 200, 700 })
		{
			Riding(1).GameScore = score;
			// Touching "Traffic" commits the score: 200 leaves 500 stored, 700 replaces it.
			Scenes.Touch("Traffic");
			Assert.Equal(Math.Max(500, score), PlayerPrefs.GetInt(MyGamePrefs.MissionHS[0]));
		}
	}
}
