/*
 * Stands in for the engine's scene content and physics so the game scripts can run with no scene
 * files. Run advances frames of Step seconds. Whenever Engine.Loads changes, it builds the objects
 * of the newly loaded scene (menu, loading or a ride theme), setting inspector fields by hand and
 * filling the rest with placeholders. After each frame, Physics compares the bike's z with the
 * current tile, the pending checkpoints and the level destination, and calls the matching
 * OnTriggerEnter. The static mission, reward and bike tables are shared by the menu build, the
 * ride build and Program.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the game, which Unity would do from the scene files: builds the objects of
/// the scene named by Application.loadedLevelName with the scripts and inspector data on them
/// (blank placeholders for art), runs the frames, and does the physics' part: it fires the bike's
/// triggers for the road tiles, the checkpoints and the destination as the bike passes them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Seconds of game time per simulated frame, so one second is ten frames.
	/// </summary>
	public const float Step = 0.1f;

	/// <summary>Level details (road, time of day, way) of the 40 career missions.</summary>
	public static readonly string[] MissionDetails = new string[40];
	/// <summary>
	/// Task text per mission, built in the static constructor with the same Configure the ride
	/// levels use, so the menu text matches the level setup.
	/// </summary>
	public static readonly string[] MissionTasks = new string[40];
	/// <summary>
	/// Per mission, x is paid by ScoreManager for clearing the highest unlocked mission and y for a
	/// replay.
	/// </summary>
	public static readonly Vector2[] MissionRewards = new Vector2[40];
	public static readonly string[] BikeNames = { "Falcon", "Viper", "Raptor", "Comet", "Hornet", "Blaze", "Storm", "Phantom", "Titan", "Fury" };
	/// <summary>
	/// Index-aligned with BikeNames; the first bike costs 0.
	/// </summary>
	public static readonly int[] BikeCost = { 0, 500, 1000, 1500, 2000, 3000, 4000, 5000, 6500, 8000 };

	/// <summary>
	/// Engine.Loads as of the last build; a different value means a scene was loaded and needs its
	/// objects.
	/// </summary>
	static int built;
	/// <summary>
	/// Checkpoints of the current ride not yet passed; BuildRide refills the list and Physics
	/// removes each as the bike reaches it.
	/// </summary>
	static readonly List<LoadTime> checkPoints = new List<LoadTime>();

	static Scenes()
	{
		for (int i = 0; i < 40; i++)
		{
			// Three digits: road i % 4 + 1, time (i / 4) % 3 + 1, way i % 2 + 1. For example, i =
			// 0 gives "111" and i = 5 gives "222".
			MissionDetails[i] = "" + (i % 4 + 1) + (i / 4 % 3 + 1) + (i % 2 + 1);
			// Rewards grow with the mission: i = 0 gives (100, 50) and i = 39 gives (1075, 440).
			MissionRewards[i] = new Vector2(100 + 25 * i, 50 + 10 * i);
			// A Level_Info used only to derive the task text; it is never added to a scene.
			Level_Info level = new Level_Info();
			Configure(level, i);
			MissionTasks[i] = Task(level);
		}
	}

	/// <summary>Loads a scene and runs frames until its objects have woken.</summary>
	public static void Open(string scene)
	{
		Application.LoadLevel(scene);
		Run(2 * Step);
	}

	public static void Run(float seconds)
	{
		// Rounding the quotient gives whole frames, e.g. Run(2f) runs 20 and Run(0.5f) runs 5.
		for (int i = 0; i < Math.Round(seconds / Step); i++)
		{
			Engine.Frame(Step);
			// The build happens right after the frame that performed the load, and before Physics,
			// so Physics sees the new scene's bike.
			if (Engine.Loads != built)
			{
				built = Engine.Loads;
				Build(Application.loadedLevelName);
			}
			// Physics runs after the frame so its trigger checks use the positions that frame
			// moved.
			Physics();
		}
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	public static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds; t += Step)
		{
			// The condition is tested before each step, so one that already holds returns true
			// without advancing time.
			if (done()) return true;
			Run(Step);
		}
		// A last check after the time runs out, so a condition met on the final step still returns
		// true.
		return done();
	}

	/// <summary>The bike runs into an object with this tag.</summary>
	public static void Touch(string tag)
	{
		// A throwaway object carries the tag, because BikeManager.OnTriggerEnter switches on the
		// collider's tag. It is destroyed once the call returns.
		GameObject other = new GameObject(tag);
		other.tag = tag;
		BikeManager.myScript.OnTriggerEnter(other.AddComponent<Collider>());
		UnityEngine.Object.Destroy(other);
	}

	static void Physics()
	{
		BikeManager bike = BikeManager.myScript;
		// No triggers fire before the bike starts or after it stops or crashes.
		if (bike == null || bike.CurrentBikeState != BikeManager.Bikestate.BikeMoving) return;
		float z = bike.MyPlayer.transform.localPosition.z;
		// The Tile trigger makes GameManager.AlignTile run each frame the bike is at or past the
		// current tile's z.
		if (z >= GameManager.myScript.CurrenTile.transform.localPosition.z) Touch("Tile");
		// Iterating over a copy lets the loop remove passed checkpoints from the list.
		foreach (LoadTime point in checkPoints.ToArray())
			if (point != null && z >= point.transform.localPosition.z)
			{
				// Removing the checkpoint before its trigger makes each one fire once.
				checkPoints.Remove(point);
				point.OnTriggerEnter(bike.GetComponent<Collider>());
			}
		Level_Info level = Level_Info.myScript;
		// This can fire on every frame past the destination, but BikeManager ignores it once the
		// game state is LevelComplete or LevelFail.
		if (level != null && level.gameObject.activeInHierarchy && z >= level.Destination_Obj.transform.localPosition.z)
			bike.OnTriggerEnter(level.Destination_Obj.GetComponent<Collider>());
	}

	public static void Build(string scene)
	{
		// A scene name that matches none of these builds nothing.
		if (scene == "Menu_MR") BuildMenu();
		else if (scene == "Loading") Add<LoadingManager>("LoadingManager");
		else if (Array.IndexOf(MyGamePrefs.ThemeNames, scene) >= 0) BuildRide();
	}

	static void BuildMenu()
	{
		Add<AdsManager>("AdsManager");
		SoundsManager sounds = Add<SoundsManager>("SoundsManager");
		sounds.Sound_Menu = Sound("Sound_Menu", sounds);
		sounds.Sound_PlayBg = Sound("Sound_PlayBg", sounds);
		sounds.Sound_LC = Sound("Sound_LC", sounds);
		sounds.Sound_LF = Sound("Sound_LF", sounds);

		MenuManager menu = Add<MenuManager>("MenuManager");
		menu.Icons_GameMode = Blanks("Icon_GameMode", menu, 4);
		menu.Icons_GModeShow = Blanks("Icon_GModeShow", menu, 4);
		menu.Text_TotalCoins = Many<Text>("Text_TotalCoins", menu, 2);
		menu.WayModeSpties = Sprites(4);
		menu.Icons_WayModeShow = Blanks("Icon_WayModeShow", menu, 2);
		menu.Icon_Themes = Many<Image>("Icon_Theme", menu, 4);
		menu.Icon_ThemesShow = Blanks("Icon_ThemeShow", menu, 4);
		menu.Icon_ThemeTime = Many<Image>("Icon_ThemeTime", menu, 3);
		menu.Icon_ThemeTimeShow = Blanks("Icon_ThemeTimeShow", menu, 3);
		menu.BikeIcons = Sprites(10);
		menu.Task1Strings = MissionTasks;
		menu.BtnImage = Blanks("BtnImage", menu, 3);
		menu.BtnImages_Grey = Sprites(3);
		menu.BtnImages_Yellow = Sprites(3);
		menu.Btn_OptTtls = Many<Text>("Btn_OptTtl", menu, 3);
		menu.Btn_OptIcons = Many<Image>("Btn_OptIcon", menu, 3);
		// Orange; ControlsManager tints the selected steering button with it.
		menu.Color_Sel = new Color(1f, 0.6f, 0f);
		menu.Color_Yellow = Color.yellow;
		menu.MissionRewards = MissionRewards;
		// Fill runs after the explicit assignments because it gives placeholders only to fields
		// that are still null.
		Fill(menu);

		UpgradeManager upgrade = Add<UpgradeManager>("UpgradeManager");
		upgrade.Bikes = Blanks("Bike", upgrade, 10);
		upgrade.BikesLogos = Many<Image>("BikeLogo", upgrade, 10);
		upgrade.BikeCost = BikeCost;
		upgrade.ms_BikeNames = BikeNames;
		upgrade.u_PowerValues = new int[10];
		upgrade.u_HandlingValues = new int[10];
		upgrade.u_BrakingValues = new int[10];
		upgrade.BikeUpgradePrices = new Vector3[10];
		for (int i = 0; i < 10; i++)
		{
			// Bike 0 has power 40, handling 35 and braking 30; bike 9 has 85, 80 and 75. Upgrade
			// prices grow from (50, 100, 150) to (500, 1000, 1500).
			upgrade.u_PowerValues[i] = 40 + 5 * i;
			upgrade.u_HandlingValues[i] = 35 + 5 * i;
			upgrade.u_BrakingValues[i] = 30 + 5 * i;
			upgrade.BikeUpgradePrices[i] = new Vector3(50 * (i + 1), 100 * (i + 1), 150 * (i + 1));
		}
		upgrade.BikeIcons = Sprites(10);
		upgrade.GlovesCost = new int[] { 0, 150, 300, 450, 600, 750, 900, 1050, 1200, 1500 };
		upgrade.GloveLocks = Blanks("GloveLock", upgrade, 10);
		upgrade.GloveSelImage = Blanks("GloveSel", upgrade, 10);
		upgrade.GlovesPrices = Many<Text>("GlovePrice", upgrade, 10);
		for (int i = 0; i < 10; i++) upgrade.GlovesPrices[i].text = "" + upgrade.GlovesCost[i];
		upgrade.UpgradeFullObjs = Blanks("UpgradeFull", upgrade, 3);
		upgrade.Text_PricePHB = Many<Text>("Text_PricePHB", upgrade, 3);
		upgrade.AllMissions_ToGoUnlock = new GameObject[40];
		GameObject missions = new GameObject("Missions");
		// One card per career mission, numbered 1 to 40 through LevelDetails, with the child
		// images and texts the cards use.
		for (int i = 0; i < 40; i++)
		{
			GameObject card = Child("Mission " + (i + 1), missions.transform);
			card.AddComponent<LevelDetails>().MissionNo = i + 1;
			card.AddComponent<Button>();
			Child("Alpha", card.transform).AddComponent<Image>();
			Child("Frame", card.transform).AddComponent<Image>();
			Child("Title", card.transform).AddComponent<Text>().text = "Mission " + (i + 1);
			Child("HighScore", card.transform).AddComponent<Text>();
			Child("Lock", card.transform).AddComponent<Image>();
			upgrade.AllMissions_ToGoUnlock[i] = card;
		}
		Fill(upgrade);

		Fill(Add<Tween_Menu>("Tween_Menu"));
		Fill(Add<Tween_Upgrade>("Tween_Upgrade"));
		Fill(Add<Tween_Mode>("Tween_Mode"));
		Fill(Add<Tween_Themes>("Tween_Themes"));
		Fill(Add<Tween_Opt>("Tween_Opt"));
		Fill(Add<Tween_Social>("Tween_Social"));
		Fill(Add<Tween_Store>("Tween_Store"));
		// A null owner makes the buttons root objects rather than children.
		Add<ControlsManager>("ControlsManager").Btn_SteeringTypes = Many<Image>("Btn_SteeringType", null, 2);
	}

	static void BuildRide()
	{
		// Clears checkpoints left over from an earlier ride before new ones are added.
		checkPoints.Clear();
		Add<AdsManager>("AdsManager");
		GameObject traffic = new GameObject("Traffic");
		HR_GamePlayHandler handler = Add<HR_GamePlayHandler>("HR_GamePlayHandler");
		handler.TrafficSets = new GameObject[] { Child("Traffic_OneWay", traffic.transform), Child("Traffic_TwoWay", traffic.transform) };
		// The traffic root and its two sets start inactive.
		traffic.SetActive(false);

		GameObject police = new GameObject("PoliceChase");
		PoliceChaseHandler chase = police.AddComponent<PoliceChaseHandler>();
		chase.mf_ChaseSpeed = 80f;
		chase.mf_EscapeDistance = 200f;
		police.SetActive(false);
		GameObject policeVehicle = new GameObject("PoliceVehicle");
		// The police vehicle starts 60 m behind the origin. PoliceChaseHandler moves it forward at
		// mf_ChaseSpeed, 80 km/h or about 22.2 m/s.
		policeVehicle.transform.localPosition = new Vector3(0f, 0f, -60f);
		policeVehicle.SetActive(false);

		Fill(Add<BikeControls>("BikeControls"));
		Fill(Add<Tween_Counting>("Tween_Counting"));
		Add<Tween_LC>("Tween_LC");
		ScoreManager score = Add<ScoreManager>("ScoreManager");
		score.MissionRewards = MissionRewards;
		Fill(score);
		// Program finds the task text by this tag.
		Add<Text>("MissionTarget").tag = "MissionTarget";

		PlayAreaManager hud = Add<PlayAreaManager>("PlayAreaManager");
		hud.Slider_ProgressBar = Add<Slider>("Slider_ProgressBar").gameObject;
		hud.CheckPoint_Objs = Blanks("CheckPoint_Obj", hud, 5);
		Fill(hud);

		GameManager game = Add<GameManager>("GameManager");
		game.CurrenTile = new GameObject("Tile_Start");
		game.DesignTiles = Blanks("DesignTile", game, 3);
		game.SpecialDesignTiles = Blanks("SpecialTile", game, 2);
		game.SpecificDesignSetTiles = Blanks("SetTile", game, 4);
		game.SpecialTileInterval = 4;
		game.SpecialSetTileInterval = 6;
		game.TempCount_LoopTimes = 2;
		game.PositionDiff = 200f;
		game.PlayerRefObj = new GameObject("PlayerRefObj");
		game.Player_Bikes = new GameObject[10];
		for (int i = 0; i < 10; i++) game.Player_Bikes[i] = Bike(i);
		game.AI_Objects = new GameObject[] { traffic };
		// Forty career levels and thirty daily ones, each set up by Levels.
		game.LevelObj_Missions = Levels("LevelObj_Missions", 40, police, policeVehicle);
		game.LevelObj_DailyMissions = Levels("LevelObj_DailyMissions", 30, police, policeVehicle);
		Fill(game);
		// These panels start hidden.
		foreach (GameObject panel in new[] { game.Panel_Pause, game.Panel_LF, game.Canvas_LC, game.BtnPanel_LC, game.Btn_Panel_LF, game.Combo_Panel })
			panel.SetActive(false);

		for (int i = 1; i <= 3; i++)
		{
			LoadTime point = Add<LoadTime>("CheckPoint " + i);
			// Checkpoints stand at z 750, 1500 and 2250.
			point.transform.localPosition = new Vector3(0f, 0f, 750f * i);
			checkPoints.Add(point);
		}
	}

	static GameObject Bike(int index)
	{
		GameObject bike = new GameObject("Bike " + (index + 1));
		bike.tag = "Player";
		bike.AddComponent<Collider>();
		BikeManager manager = bike.AddComponent<BikeManager>();
		// Bike 0 picks up 20 km/h per second to a top speed of 120 km/h; bike 9 picks up 38 km/h
		// per second to 210 km/h.
		manager.mf_pickupValue = 20f + 2f * index;
		manager.mf_TopSpeed = 120f + 10f * index;
		manager.MyPlayer = bike;
		manager.Gloves = Blanks("Glove", manager, 10);
		Engine.Prefab(bike);
		return bike;
	}

	/// <summary>A LevelManager over inactive levels, configured as the career missions.</summary>
	static GameObject Levels(string name, int count, GameObject police, GameObject policeVehicle)
	{
		GameObject root = new GameObject(name);
		LevelManager manager = root.AddComponent<LevelManager>();
		manager.LevelObjs = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			GameObject levelObj = Child("Level " + (i + 1), root.transform);
			Level_Info level = levelObj.AddComponent<Level_Info>();
			// Daily levels read their details from MyGamePrefs but still use Configure with the
			// same index as career mission i.
			string details = name == "LevelObj_Missions" ? MissionDetails[i] : MyGamePrefs.DailyMissionsLevels[i];
			// The third digit picks the way: "111" (i = 0) is one-way and "212" (i = 1) is
			// two-way.
			level.m_WayMode = details[2] == '1' ? Level_Info.e_WayMode.OneWay : Level_Info.e_WayMode.TwoWay;
			level.m_PoliceChaseInfo = new Level_Info.PoliceChaseProperties { mg_PoliceChaseManager = police, mg_policeVehicle = policeVehicle, mf_ChaseTargetTime = 60f };
			Configure(level, i);
			level.m_FuelInfo.mg_FuelObj = Child("Fuel", levelObj.transform);
			level.m_FuelInfo.mg_FuelObj.SetActive(false);
			level.m_FuelInfo.im_FuelIndicator = Child("FuelIndicator", levelObj.transform).AddComponent<Image>();
			level.Destination_Obj = Child("Destination", levelObj.transform);
			level.Destination_Obj.tag = "Destination";
			level.Destination_Obj.AddComponent<Collider>();
			// Time-based levels end 3000 m out, past the three checkpoints; other kinds put the
			// destination at 100000 m.
			level.Destination_Obj.transform.localPosition = new Vector3(0f, 0f, level.m_LevelType == Level_Info.e_LevelType.TimeBased ? 3000f : 100000f);
			// Levels and their root start inactive; Physics checks the destination only while the
			// level is active in the hierarchy.
			levelObj.SetActive(false);
			manager.LevelObjs[i] = levelObj;
		}
		root.SetActive(false);
		return root;
	}

	/// <summary>Mission i is of kind i % 8, its targets growing with i / 8.</summary>
	static void Configure(Level_Info level, int i)
	{
		// Fresh defaults give every kind non-null info; only time-based levels get intervals.
		level.m_TimeBasedInfo = new Level_Info.TimeBasedProperties { mi_Timeintervels = new int[0] };
		level.m_missionInfo = new Level_Info.MissionProperties();
		level.m_FuelInfo = new Level_Info.FuelProperties();
		// For example, i = 10 gives grade 2 and kind 2.
		int grade = i / 8 + 1;
		switch (i % 8)
		{
			// Mission 0 (grade 1) gives a target of 90 km in 90 s.
			case 0: Mission(level, Level_Info.MissionProperties.e_MissionType.DestinationReachinKM, grade, 60 + 30 * grade); break;
			case 1: Mission(level, Level_Info.MissionProperties.e_MissionType.OverTake, 4 + grade, 90); break;
			case 2:
				level.m_LevelType = Level_Info.e_LevelType.TimeBased;
				// Mission 2 gives 40 s, then 29 s for each later interval.
				level.m_TimeBasedInfo.mi_Timeintervels = new int[] { 40, 30 - grade, 30 - grade, 30 - grade };
				break;
			// Mission 3 gives an Earn target of 1000; mission 11 gives 2000.
			case 3: Mission(level, Level_Info.MissionProperties.e_MissionType.Earn, 1000 * grade, 90); break;
			case 4:
				level.m_LevelType = Level_Info.e_LevelType.FuelBased;
				level.m_FuelInfo.m_FuelType = Level_Info.FuelProperties.e_FuelType.ReachKmsWithinFuelLimit;
				level.m_FuelInfo.mi_TargetKMs = grade;
				level.m_FuelInfo.mf_FuelVal = 1f;
				break;
			case 5: Mission(level, Level_Info.MissionProperties.e_MissionType.Combos, 1 + grade, 90); break;
			case 6:
				level.m_LevelType = Level_Info.e_LevelType.PoliceChase;
				level.m_FuelInfo.mi_TargetKMs = grade;
				break;
			// Kind 7 has no target, only this text.
			default: level.ms_MissionTextstring = "Ride freely"; break;
		}
	}

	static void Mission(Level_Info level, Level_Info.MissionProperties.e_MissionType type, int target, int time)
	{
		level.m_LevelType = Level_Info.e_LevelType.MissionBased;
		level.m_missionInfo.m_MissionType = type;
		level.m_missionInfo.mi_Target = target;
		level.m_missionInfo.mi_MissionTime = time;
	}

	static string Task(Level_Info level)
	{
		Level_Info.MissionProperties m = level.m_missionInfo;
		switch (level.m_LevelType)
		{
			case Level_Info.e_LevelType.MissionBased:
				// Mission 0 reads "Reach 90 Km in 90 Sec", and mission 1 reads "Overtake 5
				// Vehicles in 90 Sec".
				if (m.m_MissionType == Level_Info.MissionProperties.e_MissionType.DestinationReachinKM) return "Reach " + m.mi_Target + " Km in " + m.mi_MissionTime + " Sec";
				if (m.m_MissionType == Level_Info.MissionProperties.e_MissionType.OverTake) return "Overtake " + m.mi_Target + " Vehicles in " + m.mi_MissionTime + " Sec";
				if (m.m_MissionType == Level_Info.MissionProperties.e_MissionType.Earn) return "Earn " + m.mi_Target + " Score in " + m.mi_MissionTime + " Sec";
				return "Make " + m.mi_Target + " Combos in " + m.mi_MissionTime + " Sec";
			case Level_Info.e_LevelType.TimeBased: return "Reach the Checkpoints before the time ends";
			case Level_Info.e_LevelType.FuelBased: return "Ride " + level.m_FuelInfo.mi_TargetKMs + " Km before fuel runs out";
			case Level_Info.e_LevelType.PoliceChase: return "Escape the police";
			default: return level.ms_MissionTextstring;
		}
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Child(string name, Transform parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}

	static GameObject Sound(string name, Component owner)
	{
		GameObject sound = Child(name, owner.transform);
		sound.AddComponent<AudioSource>();
		return sound;
	}

	static Sprite[] Sprites(int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite();
		return sprites;
	}

	static GameObject[] Blanks(string name, Component owner, int count)
	{
		// Placeholders are Image objects handed back as their GameObjects.
		return Array.ConvertAll(Many<Image>(name, owner, count), image => image.gameObject);
	}

	static T[] Many<T>(string name, Component owner, int count) where T : Component, new()
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
		{
			// Items are numbered from 1, e.g. "Text_TotalCoins 1" and "Text_TotalCoins 2".
			GameObject item = owner == null ? new GameObject(name + " " + (i + 1)) : Child(name + " " + (i + 1), owner.transform);
			items[i] = item.AddComponent<T>();
		}
		return items;
	}

	/// <summary>Gives each unset public object field shown in the inspector a blank placeholder: a
	/// child object with an Image (and the field's own component, for a Text or an Image).</summary>
	static void Fill(Component owner)
	{
		// DeclaredOnly limits this to fields of the owner's own class, not inherited ones.
		foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			// Fields that are already set and fields marked HideInInspector are left alone, as are
			// fields of any type not listed below.
			if (field.GetValue(owner) != null || field.IsDefined(typeof(HideInInspector))) continue;
			if (field.FieldType == typeof(Sprite)) field.SetValue(owner, new Sprite());
			else if (field.FieldType == typeof(GameObject)) field.SetValue(owner, Blanks(field.Name, owner, 1)[0]);
			else if (field.FieldType == typeof(Image)) field.SetValue(owner, Many<Image>(field.Name, owner, 1)[0]);
			else if (field.FieldType == typeof(Text)) field.SetValue(owner, Many<Text>(field.Name, owner, 1)[0]);
		}
	}
}
