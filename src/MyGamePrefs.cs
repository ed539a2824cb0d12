/*
 * Collects fixed key strings, indexed key arrays and two mutable static fields for other code to
 * read; no member needs an instance, though the class derives from MonoBehaviour.
 */
using UnityEngine;



public class MyGamePrefs : MonoBehaviour {

	public static string AccelarationType    = "AccelarationModeA";
	public static string SteeringType        = "SteeringTypeB";
	public static string BrakesType          = "SteeringTypeC";
	public static string TiltSensivity       = "TiltSensivityT";
	public static string Total_Coins = "Total_CoinsA";
	public static string Total_Gold  = "Total_GoldB";
	public static string Total_Lifes = "Total_LifesC";


	public static string Selected_Bike         = "Selected_BikeA";
	public static string Selected_GameMode     = "Selected_GameModeA";                                                 
	public static string Selected_MissionNo    = "Selected_MissionNoB";
	public static string Level_Details         = "Level_DetailsA";
	public static string Selected_DailyMission = "Selected_DailyMissionC";
	public static string Selected_RoadWay      = "Selected_RoadWayC";
	public static string Selected_Glove        = "Selected_GloveD";
	public static string Unlkd_Missions        = "Unlkd_MissionA";
	public static string Unlkd_DailyMissions   = "Unlkd_DailyMissionB";
	public static string Unlkd_Bikes           = "Unlkd_BikesA";
	public static string Unlkd_Gloves          = "Unlkd_GlovesB";
	/// <summary>
	/// Mutable and static, so the value persists across scene loads until it is changed or the
	/// program restarts.
	/// </summary>
	public static int Sel_WayType = 0;
	public static bool Is_CameFromMC = false;

	/// <summary>
	/// Index i holds the name ending in i+1, so index 0 is BikeUpgrades1 and index 9 is
	/// BikeUpgrades10.
	/// </summary>
	public static string[] Bike_UpgradePHB = new string[10] {
		"BikeUpgrades1",
		"BikeUpgrades2",
		"BikeUpgrades3",
		"BikeUpgrades4",
		"BikeUpgrades5",
		"BikeUpgrades6",
		"BikeUpgrades7",
		"BikeUpgrades8",
		"BikeUpgrades9",
		"BikeUpgrades10",
	};

	/// <summary>
	/// Uses the same one-based suffix as the upgrade array: index 2 holds Bike_Color3.
	/// </summary>
	public static string[] Bike_Color = new string[10] {
		"Bike_Color1",
		"Bike_Color2",
		"Bike_Color3",
		"Bike_Color4",
		"Bike_Color5",
		"Bike_Color6",
		"Bike_Color7",
		"Bike_Color8",
		"Bike_Color9",
		"Bike_Color10",

	}
	;
	public static string  UserLevel       = "UserLevelA";


	/// <summary>
	/// Grouped by setting, each in the order Day, Evng, Night, so index is setting times three plus
	/// time slot: SnowLand (2) with Evng (1) gives 7.
	/// </summary>
	public static string[] ThemeNames   = new string[12] {
		"City_Day",
		"City_Evng",
		"City_Night",
		"HighWay_Day",
		"HighWay_Evng",
		"HighWay_Night",
		"SnowLand_Day",
		"SnowLand_Evng",
		"SnowLand_Night",
		"Desert_Day",
		"Desert_Evng",
		"Desert_Night",
	};


	/// <summary>
	/// The declared size of 40 must match the initializer count or the code fails to compile, so
	/// grow both together.
	/// </summary>
	public static string[] MissionHS   = new string[40] {
		"MissionHS1",
		"MissionHS2",
		"MissionHS3",
		"MissionHS4",
		"MissionHS5",
		"MissionHS6",
		"MissionHS7",
		"MissionHS8",
		"MissionHS9",
		"MissionHS10",
		"MissionHS11",
		"MissionHS12",  
		"MissionHS13",		
		"MissionHS14",
		"MissionHS15",
		"MissionHS16",
		"MissionHS17",		
		"MissionHS18",
		"MissionHS19",
		"MissionHS20",
		"MissionHS21",
		"MissionHS22",
		"MissionHS23",
		"MissionHS24",
		"MissionHS25",
		"MissionHS26",
		"MissionHS27",
		"MissionHS28",
		"MissionHS29",
		"MissionHS30",
		"MissionHS31",
		"MissionHS32",
		"MissionHS33",
		"MissionHS34",
		"MissionHS35",
		"MissionHS36",
		"MissionHS37",
		"MissionHS138",
		"MissionHS39",
		"MissionHS40"
	};

	public static string EnergyTime   = "EnergyTime1";
	public static string PlayerEnergy = "PlayerEnergy1";

	/// <summary>
	/// Every entry is three digits, the first 1 to 4, the second 1 to 3 and the third 1 or 2;
	/// entries repeat, such as 212 at indexes 1, 6, 19 and 27.
	/// </summary>
	public static string[] DailyMissionsLevels = new string[30]{
		"111",
		"212",
		"411",
		"112",
		"321",
		"331",
		"212",
		"222",
		"411",
		"422",
		"431",
		"111",
		"322",
		"132",
		"112",
		"211",
		"221",
		"332",
		"331",	
		"212",	
		"222",	
		"132",	
		"131",	
		"411",	
		"412",	
		"421",	
		"231",	
		"212",	
		"121",	
		"331",
		};

}
