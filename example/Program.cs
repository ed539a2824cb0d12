/*
 * Drives one scripted session through the game's managers and prints a line for each screen it
 * reaches. It clears the saved prefs, opens the menu scene through Scenes, then calls the same
 * button handlers a player would press. Scenes.Run advances frames between the calls so scene
 * loads and timed steps take effect. The career ride runs until GameManager reports LevelComplete,
 * and the endless ride is ended by a simulated traffic collision.
 */
using System;
using UnityEngine;

/// <summary>
/// Starts the game from a fresh save and plays it as a player would: the menu, the garage, a career
/// mission ridden to its end, the result screen, back to the menu, then an endless ride that ends
/// in a crash. Prints what the screens show.
/// </summary>
public static class Program
{
	public static int Main()
	{
		// Clearing every pref first makes coins, unlocked missions and high scores start from
		// their defaults, so the printed values repeat from run to run.
		PlayerPrefs.DeleteAll();
		Scenes.Open("Menu_MR");
		Scenes.Run(2f);
		Show("Menu", "coins " + MenuManager.myScript.Text_TotalCoins[0].text);

		MenuManager.myScript.BtnAct_Play();
		UpgradeManager.myScript.BtnAct_NextBike();
		UpgradeManager.myScript.Check_BikePurchase();
		Show("Garage", UpgradeManager.myScript.Text_BikeName.text + " costs " + UpgradeManager.myScript.Text_BikePrice.text
			+ ", coins " + PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) + ": " + Debug.Lines[Debug.Lines.Count - 1]);
		UpgradeManager.myScript.BtnAct_BackBike();
		Scenes.Run(1f);
		MenuManager.myScript.BtnAct_NextUpgrade();
		Show("Game mode", "bike " + UpgradeManager.myScript.Text_ModeBikeName.text);

		MenuManager.myScript.Check_Mode(1);
		MenuManager.myScript.Check_ModeNext();
		Show("Mission select", MenuManager.myScript.Text_MissionNo.text + ": " + MenuManager.myScript.Text_Task1.text + ". " + MenuManager.myScript.Text_Task2.text);
		MenuManager.myScript.Load_Mission(Scenes.MissionDetails[0]);
		MenuManager.myScript.Load_GameForMissions();
		Scenes.Run(1f);
		Show("Ride", Application.loadedLevelName + ", task: " + GameObject.FindGameObjectWithTag("MissionTarget").GetComponent<UnityEngine.UI.Text>().text);
		// The career ride has up to 300 seconds, about 3000 frames of Scenes.Step, to reach
		// LevelComplete.
		Scenes.RunUntil(() => GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete, 300f);
		Scenes.Run(2f);
		Show("Result", Result() + ", km " + PlayAreaManager.myScript.Text_TravelledDist.text);

		GameManager.myScript.Call_Next();
		Scenes.Run(2f);
		Show("Menu", MenuManager.myScript.Text_MissionNo.text + " (unlocked " + PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions)
			+ "), coins " + PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));

		MenuManager.myScript.Check_Mode(2);
		MenuManager.myScript.Check_WayMode(2);
		MenuManager.myScript.Check_ModeNext();
		MenuManager.myScript.Check_Theme(2);
		MenuManager.myScript.Check_ThemeTime(3);
		MenuManager.myScript.Load_Theme();
		Scenes.Run(10f);
		// Three near misses, half a second apart, give the combo text something to show.
		for (int i = 0; i < 3; i++)
		{
			Scenes.Touch("NearMiss");
			Scenes.Run(0.5f);
		}
		Show("Endless ride", Application.loadedLevelName + ", " + GameManager.myScript.Text_Combo.text + ", speed " + PlayAreaManager.myScript.Text_CurrentSpeed.text);
		Scenes.Touch("Traffic");
		Scenes.Run(1f);
		Show("Result", Result());
		// The exit code is 0 only if the traffic hit left the game in LevelFail.
		return GameManager.myScript.CurrentGameState == GameManager.GameState.LevelFail ? 0 : 1;
	}

	/// <summary>
	/// Reads the result screen's texts, which ScoreManager.Load_Values fills, into one line.
	/// </summary>
	static string Result()
	{
		ScoreManager score = ScoreManager.myScript;
		return GameManager.myScript.Text_MissionState.text + ": score " + score.Text_Score.text + ", near misses " + score.Text_NearMiss.text
			+ ", combos " + score.Text_Combos.text + ", coins won " + score.Text_CoinsWon.text;
	}

	static void Show(string screen, string text)
	{
		Console.WriteLine(screen + " | " + text);
	}
}
