using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void Job01_FirstLaunchSeedsTheSaveAndCountsCoins()
	{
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

		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 300);
		menu.Check_Coins();
		Scenes.Run(1f);
		Assert.InRange(int.Parse(menu.Text_TotalCoins[0].text), 101, 299);
		Scenes.Run(1.5f);
		Assert.Equal("300", menu.Text_TotalCoins[0].text);

		Scenes.Open("Menu_MR");
		Assert.Equal(300, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins));
	}
}
