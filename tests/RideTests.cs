/*
 * Plays riding scenes and checks mode setup, scoring, mission goals, pause and the result screens.
 * Each test saves the mode and mission through Ride or Riding, then drives the ride with scene
 * time and with Scenes.Touch, given a tag such as "NearMiss", "Traffic", "Tile" or "Destination".
 * Mode numbers seen here are 1 career, 2 endless, 3 time trial and 5 daily missions. Results are
 * read back from the game's singletons, the save and the HUD texts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RideTests : Play
{
	/// <summary>
	/// Singletons are read fresh each time because a new scene or ResetPlayer replaces them.
	/// </summary>
	static BikeManager Bike => BikeManager.myScript;
	/// <summary>
	/// The mission task line is the Text on the object tagged MissionTarget.
	/// </summary>
	static Text Task => GameObject.FindGameObjectWithTag("MissionTarget").GetComponent<Text>();
	static Vector3 Pos(GameObject o) => o.transform.localPosition;
	static float Vol(GameObject o) => o.GetComponent<AudioSource>().volume;
	/// <summary>
	/// Over compares any state against the game's current one, not only end states.
	/// </summary>
	static bool Over(GameManager.GameState s) => GameManager.myScript.CurrentGameState == s;

	/// <summary>
	/// Near(n) plays n near misses back to back with no time between, so they chain into combos.
	/// </summary>
	static void Near(int n)
	{
		for (int i = 0; i < n; i++) Scenes.Touch("NearMiss");
	}

	[Fact]
	public void Job13_StartSpawnsBikeCountsDownAndSetsUpTheMode()
	{
		Menu();
		SoundsManager sounds = SoundsManager.myScript;
		// Menu music is set full and ride music silent, so the cross-fade can be measured.
		sounds.Sound_Menu.GetComponent<AudioSource>().volume = 1f;
		sounds.Sound_PlayBg.GetComponent<AudioSource>().volume = 0f;
		// Bike 2, glove 3 and way type 2 are set before the scene opens. The ride then shows
		// pickup 22, only Gloves[2] among the first four, the second traffic set and the
		// opposite-side panel.
		PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike, 2);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_Glove, 3);
		MyGamePrefs.Sel_WayType = 2;
		GameManager game = Ride(2, 1, "Desert_Night");
		Assert.Equal(GameManager.GameModes.EndLessMode, game.GameMode);
		Assert.Equal(game.PlayerBike_Clone, Bike.gameObject);
		Assert.Equal(22f, Bike.mf_pickupValue);
		Assert.Equal(Pos(game.PlayerRefObj).z, Pos(game.PlayerBike_Clone).z);
		Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(Bike.Gloves[..4], g => g.activeSelf));
		Assert.True(game.AI_Objects[0].activeSelf);
		HR_GamePlayHandler traffic = HR_GamePlayHandler._instance;
		Assert.True(traffic.TrafficSets[1].activeSelf && !traffic.TrafficSets[0].activeSelf);
		Assert.True(PlayAreaManager.myScript.Panel_OppSide.activeSelf);
		Text count = Tween_Counting.myScript.Text_Counting;
		Assert.Equal("3", count.text);
		// The countdown reads 3, then 2, then GO by 3.3 s. The bike only starts moving at GO, and
		// meanwhile the ride music fades in and the menu music drops to 0.
		Scenes.Run(1f);
		Assert.Equal("2", count.text);
		Assert.InRange(Vol(sounds.Sound_PlayBg), 0.3f, 0.7f);
		Assert.Equal(BikeManager.Bikestate.BikeStopped, Bike.CurrentBikeState);
		Scenes.Run(2.3f);
		Assert.Equal("GO", count.text);
		Assert.Equal(BikeManager.Bikestate.BikeMoving, Bike.CurrentBikeState);
		Assert.Equal(0f, Vol(sounds.Sound_Menu));
		Assert.Equal(1f, Vol(sounds.Sound_PlayBg));
	}

	[Fact]
	public void Job14_RidingRaisesSpeedDistanceAndScoreByBand()
	{
		GameManager game = Riding(2);
		Scenes.Run(1f);
		Assert.InRange(Bike.BikeCurrentSpeed, 20f, 40f);
		Assert.Equal("" + (int)Bike.BikeCurrentSpeed, PlayAreaManager.myScript.Text_CurrentSpeed.text);
		Assert.Equal(Bike.TravelledDistance.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), PlayAreaManager.myScript.Text_TravelledDist.text);
		Assert.InRange(Pos(Bike.MyPlayer).z, 3f, 15f);
		Assert.Equal("" + game.GameScore, BikeControls.myScript.Text_Score.text);
		int slow = game.GameScore;
		// While speed is in its early range the score grows by 3 in 1.2 s. At 100 or more it grows
		// by 15 per second, and a held wheelie raises that to 20.
		Scenes.Run(1.2f);
		Assert.Equal(3, game.GameScore - slow);
		Assert.True(Scenes.RunUntil(() => Bike.BikeCurrentSpeed >= 100f, 10f));
		int fast = game.GameScore;
		Scenes.Run(1f);
		Assert.Equal(15, game.GameScore - fast);
		BikeControls.myScript.Btn_WheelieDown();
		fast = game.GameScore;
		Scenes.Run(1f);
		Assert.Equal(20, game.GameScore - fast);
		// Ten more seconds reach the top speed of 120.
		Scenes.Run(10f);
		Assert.Equal(120f, Bike.BikeCurrentSpeed);

		BikeManager old = Bike;
		// ResetPlayer spawns a new bike at the given point in the stopped state, so Bike must be
		// read again.
		game.ResetPlayer(new Vector3(0f, 0f, 500f));
		Assert.NotSame(old, Bike);
		Assert.Equal(500f, Pos(game.PlayerBike_Clone).z);
		Assert.Equal(BikeManager.Bikestate.BikeStopped, Bike.CurrentBikeState);
	}

	[Fact]
	public void Job15_NearMissesScoreAndChainIntoCombos()
	{
		GameManager game = Riding(2);
		int score = game.GameScore;
		// The first near miss scores 100 with no combo shown. The second adds 200 and shows COMBO
		// X2, and the third adds 300 and shows COMBO X3.
		Near(1);
		Assert.Equal(100, game.GameScore - score);
		Assert.False(game.Combo_Panel.activeSelf);
		Near(1);
		Assert.Equal(300, game.GameScore - score);
		Assert.True(game.Combo_Panel.activeSelf);
		Assert.Equal("COMBO X2", game.Text_Combo.text);
		Near(1);
		Assert.Equal(600, game.GameScore - score);
		Assert.Equal("COMBO X3", game.Text_Combo.text);
		// Three near misses count as two combos.
		Assert.Equal((3, 2), (game.Count_NearMiss, game.Count_Combo));
		Image bar = game.Combo_Bar.GetComponent<Image>();
		// The combo bar drains over time, and a crash hides the panel and zeroes the running
		// near-miss count.
		Scenes.Run(1f);
		Assert.InRange(bar.fillAmount, 0.5f, 0.999f);
		Scenes.Touch("Traffic");
		Scenes.Run(0.2f);
		Assert.False(game.Combo_Panel.activeSelf);
		Assert.Equal(0, game.Temp_NearMiss);
	}

	[Fact]
	public void Job16_TilesRunNormalThenSpecialThenOneSetRun()
	{
		GameManager game = Ride(2);
		GameObject[] d = game.DesignTiles, s = game.SpecialDesignTiles, t = game.SpecificDesignSetTiles;
		// Ten tile triggers should place normal tiles 0, 1, 2, 0, then special tiles 0 and 1, then
		// set tiles 0, 1 and 3 (skipping 2), then normal tile 1. Each lands at z = 200 × (i + 1).
		GameObject[] expected = { d[0], d[1], d[2], d[0], s[0], s[1], t[0], t[1], t[3], d[1] };
		for (int i = 0; i < expected.Length; i++)
		{
			GameObject before = game.CurrenTile;
			Scenes.Touch("Tile");
			Assert.Same(expected[i], game.CurrenTile);
			Assert.Equal(200f * (i + 1), Pos(game.CurrenTile).z);
			// The previous tile becomes OldTile and stays active alongside the new one.
			Assert.Same(before, game.OldTile);
			Assert.True(game.CurrenTile.activeSelf && before.activeSelf);
		}
		// By the end, set tile 1 is inactive and parked at x 1000.
		Assert.False(t[1].activeSelf);
		Assert.Equal(1000f, Pos(t[1]).x);
	}

	[Fact]
	public void Job17_PauseFreezesAndResumesWithSavedControls()
	{
		GameManager game = Riding(2);
		// Pausing sets timeScale to 0, so a second of scene time leaves the bike where it was.
		game.Call_PauseIn();
		Assert.True(Over(GameManager.GameState.Pause) && game.Panel_Pause.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		float z = Pos(Bike.MyPlayer).z;
		Scenes.Run(1f);
		Assert.Equal(z, Pos(Bike.MyPlayer).z);
		// The controls sub-panel has its own state and returns to Pause. Resuming restores
		// timeScale 1 and, with steering type 1 now saved, hides the side arrows.
		game.Call_PauseCtrlsIn();
		Assert.True(Over(GameManager.GameState.PauseCtrls));
		PlayerPrefs.SetInt(MyGamePrefs.SteeringType, 1);
		game.Call_PauseCtrlsOut();
		Assert.True(Over(GameManager.GameState.Pause));
		game.Pause_Out();
		Assert.True(Over(GameManager.GameState.GamePlay) && !game.Panel_Pause.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(PlayAreaManager.myScript.Panel_SideArrows.activeSelf);
		Scenes.Run(0.5f);
		Assert.True(Pos(Bike.MyPlayer).z > z);
	}

	// Issue 5: reaching the distance of a DestinationReachinKM mission shows the result screen.
	[Fact]
	public void Job18_CareerDistanceMissionCompletesAndPays()
	{
		// First mission, 1 km in 90 s, starting with 100 coins.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 1);
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 100);
		GameManager game = Ride(1);
		Assert.Equal(GameManager.GameModes.CareerMode, game.GameMode);
		Assert.True(game.LevelObj_Missions.activeSelf && !game.LevelObj_DailyMissions.activeSelf);
		Assert.Equal(1, LevelManager.myScript.Selected_Mission);
		Assert.True(LevelManager.myScript.LevelObjs[0].activeSelf && !LevelManager.myScript.LevelObjs[1].activeSelf);
		Assert.Equal("Reach 1 KM in 90 Sec", Task.text);
		Assert.Equal(90f, Bike.mf_Timer);
		// The result canvas appears as the distance passes 1 km (within 0.01). The first clear
		// pays 100 coins and unlocks mission 2.
		Assert.True(Scenes.RunUntil(() => game.Canvas_LC.activeSelf, 60f));
		Assert.InRange(Bike.TravelledDistance, 1f, 1.01f);
		Assert.True(Over(GameManager.GameState.LevelComplete));
		Assert.Equal("Mission Completed", game.Text_MissionState.text);
		Assert.Equal(BikeManager.Bikestate.BikeStopped, Bike.CurrentBikeState);
		Assert.Equal("100", ScoreManager.myScript.Text_CoinsWon.text);
		Assert.Equal(200, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		// After completion the distance stays frozen and the payout is not repeated.
		float km = Bike.TravelledDistance;
		Scenes.Run(1f);
		Assert.Equal(km, Bike.TravelledDistance);
		Assert.Equal(200, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
	}

	[Fact]
	public void MissionKindsShowTheirTaskAndEndOnTheirGoal()
	{
		// Mission 2 counts overtakes on the HUD and ends on the fifth near miss, not the fourth.
		GameManager game = Riding(1, 2);
		Assert.Equal("OverTake 5 Vehicles in 90 Sec", Task.text);
		Assert.True(PlayAreaManager.myScript.Panel_OverTakes.activeSelf);
		Near(4);
		Assert.Equal("4/5", PlayAreaManager.myScript.Text_OvertakeCount.text);
		Assert.True(Over(GameManager.GameState.GamePlay));
		Near(1);
		Assert.True(Over(GameManager.GameState.LevelComplete) && game.Canvas_LC.activeSelf);

		// Mission 4 completes half a second after its fourth near miss, and mission 6 completes on
		// its third.
		game = Riding(1, 4);
		Near(4);
		Scenes.Run(0.5f);
		Assert.True(Over(GameManager.GameState.LevelComplete) && game.Canvas_LC.activeSelf);

		game = Riding(1, 6);
		Near(2);
		Assert.True(Over(GameManager.GameState.GamePlay));
		Near(1);
		Assert.True(Over(GameManager.GameState.LevelComplete) && game.Canvas_LC.activeSelf);

		// Mission 5 shows the fuel gauge and ends complete at 1 km with the gauge between 0.2 and
		// 0.5.
		game = Ride(1, 5);
		Level_Info fuel = Level_Info.myScript;
		Assert.True(fuel.m_FuelInfo.mg_FuelObj.activeSelf);
		Assert.Equal("Ride for 1 Km before fuel is exhausted", Task.text);
		Assert.True(Scenes.RunUntil(() => game.Canvas_LC.activeSelf, 60f));
		Assert.True(Over(GameManager.GameState.LevelComplete) && Bike.TravelledDistance >= 1f);
		Assert.InRange(fuel.m_FuelInfo.im_FuelIndicator.fillAmount, 0.2f, 0.5f);

		// Mission 7 turns on the police chase and its vehicle.
		Ride(1, 7);
		Level_Info.PoliceChaseProperties police = Level_Info.myScript.m_PoliceChaseInfo;
		Assert.True(police.mg_PoliceChaseManager.activeSelf && police.mg_policeVehicle.activeSelf);
		Assert.Equal("Escape the police by riding fast and increasing distance", Task.text);
	}

	[Fact]
	public void Job18_PoliceChaseIsEscapedAtTopSpeedAndBustsASlowerBike()
	{
		// lead is the bike's z minus the police vehicle's z.
		float lead() => Pos(Bike.MyPlayer).z - Pos(Level_Info.myScript.m_PoliceChaseInfo.mg_policeVehicle).z;
		GameManager game = Riding(1, 7);
		// At the default top speed the chase ends complete with a lead of at least 200.
		Assert.True(Scenes.RunUntil(() => game.Canvas_LC.activeSelf, 60f));
		Assert.True(Over(GameManager.GameState.LevelComplete) && game.BtnPanel_LC.activeSelf);
		Assert.True(lead() >= 200f);

		game = Riding(1, 7);
		// Capped at 60, the bike is caught. The ride fails with the lead under one step of travel
		// at that speed: 60 / 3.6 ≈ 16.7 per second, times Scenes.Step.
		Bike.mf_TopSpeed = 60f;
		Assert.True(Scenes.RunUntil(() => game.Canvas_LC.activeSelf, 60f));
		Assert.True(Over(GameManager.GameState.LevelFail) && game.Panel_LF.activeSelf);
		Assert.InRange(lead(), 0f, 60f / 3.6f * Scenes.Step);
	}

	[Fact]
	public void Job19_ResultScreensSaveHighScoreAndPayReplays()
	{
		// The menu is opened first for SoundsManager, whose result sounds are muted so their
		// fade-in can be checked. The log is cleared for the ad lines.
		Menu();
		Debug.Lines.Clear();
		SoundsManager sounds = SoundsManager.myScript;
		sounds.Sound_LF.GetComponent<AudioSource>().volume = sounds.Sound_LC.GetComponent<AudioSource>().volume = 0f;
		GameManager game = Riding(1);
		// A crash fails the ride and stores the score as mission 1's high score in MissionHS[0].
		// It pays 0 and logs an ad request delayed by 1 s.
		Scenes.Touch("Traffic");
		Assert.True(Over(GameManager.GameState.LevelFail));
		Assert.Equal(BikeManager.Bikestate.BikeCrashed, Bike.CurrentBikeState);
		Assert.True(game.Canvas_LC.activeSelf && game.Panel_LF.activeSelf && game.Btn_Panel_LF.activeSelf);
		Assert.Equal("Crashed", game.Text_MissionState.text);
		Assert.Equal("" + game.GameScore, ScoreManager.myScript.Text_Score.text);
		Assert.True(game.GameScore > 0);
		Assert.Equal(game.GameScore, PlayerPrefs.GetInt(MyGamePrefs.MissionHS[0]));
		Assert.Equal("0", ScoreManager.myScript.Text_CoinsWon.text);
		Assert.Contains("Ads: LevelFail after 1 s", Debug.Lines);
		Scenes.Run(1.1f);
		Assert.Equal((1f, 0f), (Vol(sounds.Sound_LF), Vol(sounds.Sound_PlayBg)));
		// Once the ride has failed, reaching the destination changes neither the state nor the
		// save.
		Scenes.Touch("Destination");
		Assert.True(Over(GameManager.GameState.LevelFail));
		Assert.Equal((100, 1), (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins), PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions)));

		// Replaying mission 1 with mission 2 already unlocked pays 50 instead of 100 and leaves
		// the unlock count at 2.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 2);
		game = Riding(1);
		Scenes.Touch("Destination");
		Assert.Equal("Mission Completed", game.Text_MissionState.text);
		Assert.True(game.Canvas_LC.activeSelf && game.BtnPanel_LC.activeSelf && !game.Panel_LF.activeSelf);
		Assert.Equal("50", ScoreManager.myScript.Text_CoinsWon.text);
		Assert.Equal((150, 2), (PlayerPrefs.GetInt(MyGamePrefs.Total_Coins), PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions)));
		// The share and rate dialogs are logged only after a delay, present by 1.2 s.
		Assert.DoesNotContain("Ads: share dialog for mission 1", Debug.Lines);
		Scenes.Run(1.2f);
		Assert.Contains("Ads: share dialog for mission 1", Debug.Lines);
		Assert.Contains("Ads: rate dialog for mission 1", Debug.Lines);
		Assert.Equal(1f, Vol(sounds.Sound_LC));
		Assert.Equal(1f, game.Canvas_LC.transform.localScale.x);
	}

	[Fact]
	public void Job20_RetryHomeAndNextLeaveTheRide()
	{
		GameManager game = Ride(2, 1, "SnowLand_Day");
		// Retry from pause restores timeScale 1 and reloads the same scene with a new GameManager.
		game.Call_PauseIn();
		game.Call_Retry();
		Assert.Equal(1f, Time.timeScale);
		Scenes.Run(0.5f);
		Assert.Equal("SnowLand_Day", Application.loadedLevelName);
		Assert.NotSame(game, GameManager.myScript);

		// DummyHome leads to the MissionSelect scene. Call_Home returns to the menu with the
		// selected mission left at 1 and an empty mission label.
		GameManager.myScript.DummyHome();
		Scenes.Run(0.5f);
		Assert.Equal("MissionSelect", Application.loadedLevelName);

		Ride(2).Call_Home();
		Scenes.Run(2f);
		Assert.Equal("Menu_MR", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo));
		Assert.Equal("", MenuManager.myScript.Text_MissionNo.text);

		// Clearing mission 2 and pressing Next returns to the menu with mission 3 selected and
		// labelled, and Is_CameFromMC false.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 2);
		Riding(1, 2);
		Near(5);
		GameManager.myScript.Call_Next();
		Assert.True(Scenes.RunUntil(() => Application.loadedLevelName == "Menu_MR", 2f));
		Scenes.Run(1f);
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo));
		Assert.Equal("Mission 3", MenuManager.myScript.Text_MissionNo.text);
		Assert.False(MyGamePrefs.Is_CameFromMC);
	}

	[Fact]
	public void Job21_HudPanelsSlideInAndOut()
	{
		// Way type 2 is set before the ride. One second after the countdown the HUD pieces sit at
		// their layout positions.
		MyGamePrefs.Sel_WayType = 2;
		Riding(2);
		PlayAreaManager hud = PlayAreaManager.myScript;
		Scenes.Run(1f);
		Assert.Equal(482f, Pos(hud.Btn_Pause).x);
		Assert.Equal(-419.5f, Pos(hud.Panel_Score).x);
		Assert.Equal(250f, Pos(hud.Panel_ProgressBar).y);
		hud.HighSpeed_In();
		hud.OppSide_In();
		// High speed and opposite side slide in to −419.5 and back out to −1500. The task panel
		// scales in, then hides itself within the further 1.6 s without an Out call.
		hud.Task_In();
		Scenes.Run(1f);
		Assert.Equal(-419.5f, Pos(hud.Panel_HighSpeed).x);
		Assert.Equal(-419.5f, Pos(hud.Panel_OppSide).x);
		Assert.Equal(1f, hud.Panel_Task.transform.localScale.x);
		hud.HighSpeed_Out();
		hud.OppSide_Out();
		Scenes.Run(1f);
		Assert.Equal(-1500f, Pos(hud.Panel_HighSpeed).x);
		Assert.Equal(-1500f, Pos(hud.Panel_OppSide).x);
		Scenes.Run(1.6f);
		Assert.Equal(0f, hud.Panel_Task.transform.localScale.x);
		// PlayArea_Out moves the pause button and progress bar off to 1500 within 0.6 s.
		hud.PlayArea_Out();
		Scenes.Run(0.6f);
		Assert.Equal(1500f, Pos(hud.Btn_Pause).x);
		Assert.Equal(1500f, Pos(hud.Panel_ProgressBar).y);
	}

	[Fact]
	public void Job22_TimeTrialCheckpointsReloadTheTimerUntilTimeOut()
	{
		// Time trial loads a 60 s timer with the loaded flag set, and after 4.5 s the display
		// reads 59.
		GameManager game = Ride(3);
		Assert.Equal(GameManager.GameModes.TimeTrail, game.GameMode);
		Assert.True(Bike.Is_TimerLoaded);
		Assert.Equal(60f, Bike.mf_Timer);
		Scenes.Run(4.5f);
		Assert.Equal("59", PlayAreaManager.myScript.Text_Time.text);
		// Passing z 750 refills the timer to between 59.8 and 60. The ride still fails when time
		// runs out, showing 0 with the bike stopped.
		Assert.True(Scenes.RunUntil(() => Pos(Bike.MyPlayer).z >= 750f, 60f));
		Assert.InRange(Bike.mf_Timer, 59.8f, 60f);
		Assert.True(Scenes.RunUntil(() => Over(GameManager.GameState.LevelFail), 200f));
		Assert.Equal("0", PlayAreaManager.myScript.Text_Time.text);
		Assert.Equal(BikeManager.Bikestate.BikeStopped, Bike.CurrentBikeState);
		Assert.True(game.Canvas_LC.activeSelf);
	}

	// A time-based level gets its next interval at each checkpoint; a mission's own time is not restored by them.
	[Fact]
	public void CheckpointsAddOnlyTheTimeTheLevelAllows()
	{
		// Mission 3 starts with 40 s. The progress bar spans 3000, four stretches of 750, with
		// five markers at the listed x positions.
		GameManager game = Ride(1, 3);
		Assert.Equal(40f, Bike.mf_Timer);
		Scenes.Run(3.5f);
		PlayAreaManager hud = PlayAreaManager.myScript;
		Assert.Equal(3000f, hud.Slider_ProgressBar.GetComponent<Slider>().maxValue);
		Assert.Equal(new[] { 150f, 90f, 30f, -30f, -90f }, System.Array.ConvertAll(hud.CheckPoint_Objs, o => Pos(o).x));
		string added = "";
		// For each of the first three checkpoints, the loop keeps the timer from before the 0.1 s
		// step that crosses 750 × i. Adding back the 0.1 s that step used and rounding gives the
		// time granted, expected to be 29 each time.
		for (int i = 1; i <= 3; i++)
		{
			float before;
			do
			{
				before = Bike.mf_Timer;
				Scenes.Run(0.1f);
			} while (Pos(Bike.MyPlayer).z < 750f * i);
			added += System.Math.Round(Bike.mf_Timer - before + 0.1f) + " ";
		}
		// Mission 3 still finishes complete.
		Assert.True(Scenes.RunUntil(() => game.Canvas_LC.activeSelf, 60f));
		Assert.Equal("Mission Completed", game.Text_MissionState.text);

		// Mission 2 is left to run out with no near misses and fails, which gives the last word of
		// the expected string.
		game = Ride(1, 2);
		Scenes.RunUntil(() => game.Canvas_LC.activeSelf, 100f);
		Assert.Equal("29 29 29 LevelFail", added + game.CurrentGameState);
	}

	[Fact]
	public void Job23_DailyMissionRunsTheDailyLevelSet()
	{
		// Daily mode 5 with mission 2 activates the daily level set at index 1, the task panel and
		// the second traffic set, with the same task as career mission 2.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 1);
		GameManager game = Riding(5, 2);
		Assert.Equal(GameManager.GameModes.DailyMissions, game.GameMode);
		Assert.True(game.LevelObj_DailyMissions.activeSelf && !game.LevelObj_Missions.activeSelf);
		Assert.Same(game.LevelObj_DailyMissions, LevelManager.myScript.gameObject);
		Assert.True(LevelManager.myScript.LevelObjs[1].activeSelf);
		Assert.True(PlayAreaManager.myScript.Panel_Task.activeSelf);
		Assert.True(HR_GamePlayHandler._instance.TrafficSets[1].activeSelf);
		Assert.Equal("OverTake 5 Vehicles in 90 Sec", Task.text);
		// Five near misses complete it, but the daily run pays 0, unlocks nothing and records no
		// high score.
		Near(5);
		Assert.Equal("Mission Completed", game.Text_MissionState.text);
		Assert.Equal("0", ScoreManager.myScript.Text_CoinsWon.text);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.MissionHS[1]));
	}
}
