/*
 * Drives the main menu through its screens and checks what each button leaves in the save and on
 * screen. Each test starts from the empty save made by the Play base class and opens the menu with
 * Menu(). It then calls the same public handlers the buttons use and advances scene time with
 * Scenes.Run, so tweens finish before positions and scales are read. Later tests rely on the
 * first-launch defaults pinned down by the first test: 100 coins, one mission and one bike
 * unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void Job01_FirstLaunchSeedsTheSaveAndCountsCoins()
	{
		// Opening the menu on an empty save writes these defaults. Each ten-character unlock
		// string holds one flag per bike, with only the first set. The high-score key for index 39
		// exists with value 0.
		MenuManager menu = Menu();
		Assert.Equal(100, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		Assert.Equal("111", PlayerPrefs.GetString(MyGamePrefs.Level_Details));
		Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.MissionHS[39]));
		Assert.True(PlayerPrefs.HasKey(MyGamePrefs.MissionHS[39]));
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_Glove));
		Assert.Equal("000", PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[9]));
		Assert.Equal("100", menu.Text_TotalCoins[1].text);

		// Check_Coins counts the display up from 100 toward the new total instead of jumping:
		// after 1 s it sits strictly between the two, and by 2.5 s it reads 300.
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 300);
		menu.Check_Coins();
		Scenes.Run(1f);
		Assert.InRange(int.Parse(menu.Text_TotalCoins[0].text), 101, 299);
		Scenes.Run(1.5f);
		Assert.Equal("300", menu.Text_TotalCoins[0].text);

		// Reopening the menu scene must not reseed the save, so the 300 coins survive.
		Scenes.Open("Menu_MR");
		Assert.Equal(300, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
	}

	/// <summary>
	/// Widgets that have slid out sit at x = ±1500, and on-screen ones sit at their layout x, so X
	/// tells which screen is showing.
	/// </summary>
	static float X(GameObject g) => g.transform.localPosition.x;
	/// <summary>
	/// Hidden panels are scaled to 0 and shown ones to 1, and S reads that state.
	/// </summary>
	static float S(GameObject g) => g.transform.localScale.x;

	[Fact]
	public void Job02_PlayOpensGarageThenGameModeWithTheBike()
	{
		// Bikes 1 to 3 are owned and the third is selected, so the game-mode screen should show
		// the third bike's name and BikeIcons[2] (zero-based).
		PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "1110000000");
		PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike, 3);
		MenuManager menu = Menu();
		// Play slides the menu buttons off to the right, brings the garage in and turns the camera
		// toward the bike.
		menu.BtnAct_Play();
		Scenes.Run(1.2f);
		Assert.Equal(1500f, X(Tween_Menu.myScript.Btn_Play));
		Assert.Equal(-400f, X(Tween_Upgrade.myScript.Btn_PrevBike));
		Assert.True(menu.Is_LookAtBike);

		// NextUpgrade moves the garage off to the left and brings in the game-mode screen, which
		// shows the selected bike.
		menu.BtnAct_NextUpgrade();
		Scenes.Run(1.2f);
		UpgradeManager up = UpgradeManager.myScript;
		Assert.Equal(-1500f, X(Tween_Upgrade.myScript.Btn_PrevBike));
		Assert.Equal(384f, X(Tween_Mode.myScript.Btn_Next));
		Assert.Equal("Raptor", up.Text_ModeBikeName.text);
		Assert.Same(up.BikeIcons[2], up.im_BikeIcon.sprite);
	}

	[Fact]
	public void Job03_GarageBrowsesAndBuysBikesOnlyAbovePrice()
	{
		Menu();
		UpgradeManager up = UpgradeManager.myScript;
		Image prev = Tween_Upgrade.myScript.Btn_PrevBike.GetComponent<Image>(), next = Tween_Upgrade.myScript.Btn_NextBike.GetComponent<Image>();
		// Going back from the first bike stays at 1, and the back arrow stays dimmed to alpha
		// 0.25.
		up.BtnAct_BackBike();
		Assert.Equal(1, up.Count_Bike);
		Assert.Equal(0.25f, prev.color.a);

		// The second bike is locked: its lock is shown, Buy replaces Next at x 384, and the saved
		// selection stays on bike 1.
		up.BtnAct_NextBike();
		Scenes.Run(1.5f);
		Assert.Equal("Viper", up.Text_BikeName.text);
		Assert.Equal("500", up.Text_BikePrice.text);
		Assert.Equal(1f, S(up.BikeLock));
		Assert.Equal(384f, X(up.Btn_Buy));
		Assert.Equal(1500f, X(up.Btn_Next));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));

		// With 100 coins against a price of 500 the purchase is refused and nothing in the save
		// changes.
		up.Check_BikePurchase();
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(100, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));

		// 501 − 500 leaves 1 coin. The bike's flag becomes the second '1', the bike becomes the
		// selected one, and Next returns in place of Buy.
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 501);
		up.Check_BikePurchase();
		Scenes.Run(1.5f);
		Assert.Equal("1100000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		Assert.Equal(0f, S(up.BikeLock));
		Assert.Equal(384f, X(up.Btn_Next));

		// Ten presses from bike 2 stop at the last bike, 10, where the forward arrow dims and the
		// back arrow is bright.
		for (int i = 0; i < 10; i++) up.BtnAct_NextBike();
		Assert.Equal(10, up.Count_Bike);
		Assert.Equal(0.25f, next.color.a);
		Assert.Equal(1f, prev.color.a);
	}

	[Fact]
	public void Job04_UpgradesRiseToLevelThreeAndNeedCoins()
	{
		// 351 coins pay for three power levels and one handling level, 350 in all, leaving 1. That
		// is too little for braking's price of 50. The fourth power press does nothing because
		// power already shows 55/55, its maximum.
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 351);
		MenuManager menu = Menu();
		UpgradeManager up = UpgradeManager.myScript;
		up.Check_PurchasePower();
		Assert.Equal("45/55", up.Text_PowerValue.text);
		Assert.Equal("100", up.Text_PricePHB[0].text);
		up.Check_PurchasePower();
		up.Check_PurchasePower();
		up.Check_PurchasePower();
		up.Check_PurchaseHandling();
		up.Check_PurchaseBraking();
		Scenes.Run(2.1f);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
		// The saved string pairs with the shown values as the levels for power, handling and
		// braking in that order: 3, 1 and 0.
		Assert.Equal("310", PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[0]));
		Assert.Equal("55/55", up.Text_PowerValue.text);
		Assert.Equal("40/50", up.Text_HandlingValue.text);
		Assert.Equal("30/45", up.Text_BrakingValue.text);
		// A maxed stat shows an empty price and its full marker instead.
		Assert.Equal("", up.Text_PricePHB[0].text);
		Assert.True(up.UpgradeFullObjs[0].activeSelf);
		Assert.Equal("100", up.Text_PricePHB[1].text);
		Assert.Equal("50", up.Text_PricePHB[2].text);
		Assert.Equal(0.2f, up.Bar_HandlingGreen.GetComponent<Image>().fillAmount, 3);
		Assert.Equal(0.15f, up.Bar_BrakingGreen.GetComponent<Image>().fillAmount, 3);
		Assert.Equal("1", menu.Text_TotalCoins[0].text);
	}

	[Fact]
	public void Job05_GlovesBuyOrSelectAndPanelsShowOneAtATime()
	{
		Menu();
		UpgradeManager up = UpgradeManager.myScript;
		// Glove 2 cannot be bought with the starting 100 coins. At 200 it costs 150, leaving 50,
		// and it is selected at once.
		up.Check_GlovePurchase(2);
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Gloves));
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 200);
		up.Check_GlovePurchase(2);
		Assert.Equal("1100000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Gloves));
		Assert.Equal(50, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Selected_Glove));
		Assert.True(up.GloveSelImage[1].activeSelf);
		Assert.False(up.GloveLocks[1].activeSelf);
		// The selected glove shows an empty price label, and an owned glove that isn't selected
		// reads Available.
		Assert.Equal("", up.GlovesPrices[1].text);
		Assert.False(up.GloveSelImage[0].activeSelf);
		Assert.Equal("Available", up.GlovesPrices[0].text);
		// Picking an owned glove only changes the selection and charges nothing.
		up.Check_GlovePurchase(1);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_Glove));
		Assert.Equal(50, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
		Assert.Equal("Available", up.GlovesPrices[1].text);

		// The garage shows one of its three panels at a time. The screen button stays up while a
		// panel is open, and Upgrades_Out hides all of them along with it.
		up.Call_Gloves();
		Scenes.Run(1.2f);
		Assert.Equal(new[] { 0f, 0f, 1f, 1f }, new[] { S(up.Panel_BikeUpgrades), S(up.Panle_ColorPalet), S(up.Panel_Gloves), S(up.Btn_Screen) });
		up.Call_ColorPalet();
		Scenes.Run(1.2f);
		Assert.Equal(new[] { 0f, 1f, 0f }, new[] { S(up.Panel_BikeUpgrades), S(up.Panle_ColorPalet), S(up.Panel_Gloves) });
		up.Call_BikeUpgrades();
		Scenes.Run(1.2f);
		Assert.Equal(new[] { 1f, 0f, 0f }, new[] { S(up.Panel_BikeUpgrades), S(up.Panle_ColorPalet), S(up.Panel_Gloves) });
		up.Upgrades_Out();
		Scenes.Run(1.2f);
		Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { S(up.Panel_BikeUpgrades), S(up.Panle_ColorPalet), S(up.Panel_Gloves), S(up.Btn_Screen) });
	}

	[Fact]
	public void Job06_UnlockAllOpensBikesAndMissionsAndHidesItsButtons()
	{
		MenuManager menu = Menu();
		UpgradeManager up = UpgradeManager.myScript;
		// Card for the fortieth mission. While that mission is locked, its fifth child is shown
		// and its Button is disabled.
		GameObject card = up.AllMissions_ToGoUnlock[39];
		menu.BtnAct_Play();
		up.BtnAct_NextBike();
		Scenes.Run(1f);
		Assert.True(Tween_Upgrade.myScript.Btn_UnlockBikes.activeSelf);
		Assert.True(card.transform.GetChild(4).gameObject.activeSelf);
		Assert.False(card.GetComponent<Button>().enabled);

		// Unlocking every bike makes the bike on view, 2, the selected one and hides both
		// unlock-all-bikes buttons.
		up.UnLock_AllBikes();
		Scenes.Run(1.2f);
		Assert.Equal("1111111111", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		Assert.Equal(0f, S(up.BikeLock));
		Assert.False(Tween_Upgrade.myScript.Btn_UnlockBikes.activeSelf);
		Assert.False(Tween_Store.myScript.Btn_UnlockAllBikes.activeSelf);

		// Unlocking all missions sets the unlocked count to 40, opens the last card and hides the
		// unlock buttons on the store and mode screens.
		up.Unlock_AllMissions();
		Assert.Equal(40, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		Assert.False(card.transform.GetChild(4).gameObject.activeSelf);
		Assert.False(card.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(card.GetComponent<Button>().enabled);
		Assert.False(Tween_Store.myScript.Btn_UnlockAllMissions.activeSelf);
		Assert.False(Tween_Mode.myScript.Btn_UnlockAllMissions.activeSelf);
	}

	[Fact]
	public void Job07_GameModeScreenPicksModeWayAndNextScreen()
	{
		// Three missions are unlocked, so Career (mode 1) later preselects mission 3.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 3);
		MenuManager menu = Menu();
		Tween_Mode tm = Tween_Mode.myScript;
		menu.BtnAct_Play();
		menu.BtnAct_NextUpgrade();
		// Mode and way arguments start at 1 while the icon arrays are zero-based, so Check_Mode(2)
		// lights Icons_GModeShow[1]. Move_Panel_Up raises the way panel to y −35.
		menu.Check_Mode(2);
		tm.Move_Panel_Up();
		menu.Check_WayMode(2);
		Scenes.Run(2f);
		Assert.True(menu.Icons_GModeShow[1].activeSelf);
		Assert.False(menu.Icons_GModeShow[0].activeSelf);
		Assert.Equal(menu.Color_Sel, menu.Icons_GameMode[1].GetComponent<Image>().color);
		Assert.Equal(-35f, tm.Panel_ModeParent.transform.localPosition.y);
		Assert.Equal(65f, X(tm.Btn_2Way));
		Assert.Same(menu.WayModeSpties[3], menu.Btn_2WayMode.GetComponent<Image>().sprite);
		Assert.True(menu.Icons_WayModeShow[1].activeSelf);
		Assert.False(menu.Icons_WayModeShow[0].activeSelf);
		Assert.Equal(2, MyGamePrefs.Sel_WayType);

		// With mode 2, Next goes to the theme screen. With mode 1 it goes to mission select
		// instead and lowers the panel to −65.
		menu.Check_ModeNext();
		Scenes.Run(1.2f);
		Assert.Equal(363f, X(Tween_Themes.myScript.Btn_Go));
		Assert.Equal(1500f, X(tm.Btn_Next));

		tm.Move_Panel_Down();
		menu.Check_Mode(1);
		menu.Check_ModeNext();
		Scenes.Run(1.2f);
		Assert.Equal(-65f, tm.Panel_ModeParent.transform.localPosition.y);
		Assert.Equal(363f, X(tm.Btn_Ride));
		// Career shows the highest unlocked mission and saves it as the selected mission number.
		Assert.Equal("Mission 3", menu.Text_MissionNo.text);
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo));

		tm.GameMode_Out();
		Scenes.Run(1.2f);
		Assert.Equal(-1500f, X(tm.BikeIcon));
	}

	[Fact]
	public void Job08_MissionSelectShowsCardsTaskRewardAndSelection()
	{
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 3);
		// MissionHS[1] belongs to the second mission, whose card shows it under "High Score".
		PlayerPrefs.SetInt(MyGamePrefs.MissionHS[1], 420);
		MenuManager menu = Menu();
		Tween_Mode tm = Tween_Mode.myScript;
		LevelDetails second = UpgradeManager.myScript.AllMissions_ToGoUnlock[1].GetComponent<LevelDetails>();
		LevelDetails third = UpgradeManager.myScript.AllMissions_ToGoUnlock[2].GetComponent<LevelDetails>();
		LevelDetails fourth = UpgradeManager.myScript.AllMissions_ToGoUnlock[3].GetComponent<LevelDetails>();
		Assert.Equal("High Score\n420", second.Text_HighScore.text);
		Assert.False(second.Lock.activeSelf);
		Assert.True(fourth.Lock.activeSelf);
		Assert.False(fourth.GetComponent<Button>().enabled);

		tm.MissionSel_In();
		// The task text comes from Scenes.MissionTasks at index level − 1. The reward line differs
		// per level: 60 coins for level 2 and 150 for level 3.
		menu.Assign_Level(2);
		Assert.Equal(Scenes.MissionTasks[1], menu.Text_Task1.text);
		Assert.Equal("Complete the Mission To Get 60 Coins", menu.Text_Task2.text);
		// Only the last assigned card's title is yellow, and the earlier one is back to white.
		menu.Assign_Level(3);
		Assert.Equal("Complete the Mission To Get 150 Coins", menu.Text_Task2.text);
		Scenes.Run(1.2f);
		Assert.Equal(menu.Color_Yellow, third.Text_MissionTtl.color);
		Assert.Equal(Color.white, second.Text_MissionTtl.color);
		Assert.True(tm.Btn_UnlockAllMissions.activeSelf);

		// Leaving mission select hides its unlock-all button and slides Ride off to x 1500.
		tm.MissionSel_Out();
		Scenes.Run(1.2f);
		Assert.False(tm.Btn_UnlockAllMissions.activeSelf);
		Assert.Equal(1500f, X(tm.Btn_Ride));
	}

	[Fact]
	public void Job09_RideAMissionGoesThroughLoadingIntoItsScene()
	{
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 6);
		MenuManager menu = Menu();
		// Mission 6 uses MissionDetails[5]. Loading shows the Loading scene first, then the
		// mission's scene within 2 s.
		menu.Assign_Level(6);
		menu.Load_Mission(Scenes.MissionDetails[5]);
		menu.Load_GameForMissions();
		Scenes.Run(0.1f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.True(Scenes.RunUntil(() => Application.loadedLevelName == "HighWay_Evng", 2f));
		// The way type is 2 in the mission's scene, and the menu's singleton is gone once its
		// scene unloads.
		Assert.Equal(2, MyGamePrefs.Sel_WayType);
		Assert.True(MenuManager.myScript == null);
		Scenes.Run(3.5f);
		// After 3.5 s the level object at index 5, for mission 6, is active.
		Assert.True(GameManager.myScript.LevelObj_Missions.GetComponent<LevelManager>().LevelObjs[5].activeSelf);
	}

	[Fact]
	public void Job10_RideAThemeLoadsThemeAtTimeInChosenMode()
	{
		MenuManager menu = Menu();
		// Mode 3 with theme 3 at time 2 should load SnowLand_Evng. As elsewhere, the one-based
		// choices light index choice − 1.
		menu.Check_Mode(3);
		menu.Check_Theme(3);
		menu.Check_ThemeTime(2);
		Assert.True(menu.Icon_ThemesShow[2].activeSelf);
		Assert.False(menu.Icon_ThemesShow[0].activeSelf);
		Assert.True(menu.Icon_ThemeTimeShow[1].activeSelf);
		Assert.Equal(menu.Color_Sel, menu.Icon_ThemeTime[1].color);
		// Load_Theme saves the chosen mode, and the ride's GameManager reads 3 from it.
		menu.Load_Theme();
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
		Assert.True(Scenes.RunUntil(() => Application.loadedLevelName == "SnowLand_Evng", 2f));
		Scenes.Run(0.2f);
		Assert.Equal(3, GameManager.myScript.Selected_GameMode);
	}

	[Fact]
	public void Job11_OptionsSwitchTabsAndControls()
	{
		MenuManager menu = Menu();
		Tween_Opt opt = Tween_Opt.myScript;
		// Steering type 1 is saved before options open, so the controls tab must show it selected.
		PlayerPrefs.SetInt(MyGamePrefs.SteeringType, 1);
		// The About tab is the default: its button gets the yellow sprite and a black title.
		menu.BtnAct_Opt();
		Scenes.Run(1.2f);
		Assert.Equal(-1500f, X(Tween_Menu.myScript.Btn_Opt));
		Assert.Equal(-475f, X(opt.Btn_Back));
		Assert.Same(menu.BtnImages_Yellow[0], menu.BtnImage[0].GetComponent<Image>().sprite);
		Assert.Equal(Color.black, menu.Btn_OptTtls[0].color);

		// Switching tabs gives the active button the yellow sprite and the others grey, and shows
		// only its panel.
		opt.Controls_In();
		Scenes.Run(1.2f);
		Assert.Same(menu.BtnImages_Yellow[1], menu.BtnImage[1].GetComponent<Image>().sprite);
		Assert.Same(menu.BtnImages_Grey[0], menu.BtnImage[0].GetComponent<Image>().sprite);
		Assert.Equal(new[] { 0f, 1f }, new[] { S(opt.Panle_About), S(opt.Panel_Controls) });
		Image[] steer = ControlsManager.myScript.Btn_SteeringTypes;
		Assert.Equal(menu.Color_Sel, steer[1].color);
		Assert.Equal(Color.white, steer[0].color);
		// Choosing steering 0 saves it at once and recolours the buttons.
		ControlsManager.myScript.Select_SteeringType(0);
		Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.SteeringType));
		Assert.Equal(menu.Color_Sel, steer[0].color);

		opt.Credits_In();
		Scenes.Run(1.2f);
		Assert.Same(menu.BtnImages_Yellow[2], menu.BtnImage[2].GetComponent<Image>().sprite);
		Assert.Equal(new[] { 1f, 0f }, new[] { S(opt.Panel_Credits), S(opt.Panel_Controls) });

		// Leaving options slides Back to −1500 and hides the credits panel again.
		opt.Options_Out();
		Scenes.Run(1.5f);
		Assert.Equal(-1500f, X(opt.Btn_Back));
		Assert.Equal(0f, S(opt.Panel_Credits));
	}

	[Fact]
	public void Job12_SocialPanelRefreshesCoinsAndSignInLabel()
	{
		MenuManager menu = Menu();
		// With no sign-in, the label reads "Sign In".
		Assert.Equal("Sign In", menu.txt_SignIn.text);
		GameObject panel = Tween_Social.myScript.Panel_Social;
		menu.Social_In();
		Scenes.Run(1.2f);
		// Coins changed while the social panel is open show in the menu counter after Social_Out.
		// Social_In brings the panel back to scale 1.
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 250);
		menu.Social_Out();
		Scenes.Run(1.2f);
		Assert.Equal(0f, S(panel));
		Assert.Equal("250", menu.txt_TotalCoins_menu.text);
		menu.Social_In();
		Scenes.Run(1.2f);
		Assert.Equal(1f, S(panel));
	}
}
