using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh save and a fresh copy of the game's static state.</summary>
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		MyGamePrefs.Is_CameFromMC = false;
		MyGamePrefs.Sel_WayType = 0;
	}

	/// <summary>Opens the menu and lets its opening tweens end.</summary>
	protected static MenuManager Menu()
	{
		Scenes.Open("Menu_MR");
		Scenes.Run(2f);
		return MenuManager.myScript;
	}

	/// <summary>Opens a riding scene in the given mode (and mission) as the menu would leave the save.</summary>
	protected static GameManager Ride(int mode, int mission = 1, string scene = "City_Day")
	{
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, mode);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, mission);
		Scenes.Open(scene);
		return GameManager.myScript;
	}

	/// <summary>Rides past the countdown until the bike moves.</summary>
	protected static GameManager Riding(int mode, int mission = 1)
	{
		GameManager game = Ride(mode, mission);
		Scenes.Run(3.5f);
		return game;
	}
}
