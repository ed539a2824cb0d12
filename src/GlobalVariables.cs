/*
 * Shares one mutable daily-bonus flag and three string keys as statics for other code.
 */
using UnityEngine;

public static class GlobalVariables
{
	public static bool isDailyBonusAvaliable = false;
    
    public static string _dailyBonusStrin = "CheckDailyBonus";
    public static string _dailyBonusDaysCount = "CheckDailyBonusDays";
    public static string _dailyBonusClaimed = "IsDailyBonusClaimed";
}
