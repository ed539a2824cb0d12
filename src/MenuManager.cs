/*
 * Drives the main menu: it seeds default saved progress, tracks which game mode, theme, time of
 * day and road layout the player has picked, and loads the matching gameplay scene. Selections are
 * 1-based counters (Count_GameMode, Count_Theme, Count_ThemeTime) that the Check_ methods write
 * and then mirror into parallel icon arrays by highlighting index Count-1. Mode 1 goes through
 * mission selection, where Assign_Level stores the mission and Load_GameForMissions decodes the
 * saved level-details string into a scene name. Other modes pick a theme and time, then Load_Theme
 * sets the scene. Every scene change goes through the "Loading" scene, with
 * LoadingManager.SceneName set first.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts can reach the live menu through a static field; a later
	/// instance's Awake overwrites it.
	/// </summary>
	public static MenuManager myScript;

	public GameObject[] Bikes;

	public bool Is_LookAtBike;

	public int Count_GameMode;
	public int Count_Theme;
	public int Count_ThemeTime;

	[HideInInspector]
	public Color Color_Sel;

	public GameObject[] Icons_GameMode;
	public GameObject[] Icons_GModeShow;

	public int TotalCoins;
	public Text[] Text_TotalCoins;

	public GameObject Btn_1WayMode;
	public GameObject Btn_2WayMode;
	public Sprite[] WayModeSpties;
	public GameObject[] Icons_WayModeShow;

	public Image[] Icon_Themes;
	public GameObject[] Icon_ThemesShow;

	public Image[] Icon_ThemeTime;
	public GameObject[] Icon_ThemeTimeShow;

	public GameObject BikeIcon_Show;
	public Sprite[] BikeIcons; 


	public Text Text_MissionNo;
	public Text Text_Task1;
	public Text Text_Task2;
	public string[] Task1Strings;
	
	public GameObject[] BtnImage;
	public Sprite[] BtnImages_Grey;
	public Sprite[] BtnImages_Yellow;

	public Text[] Btn_OptTtls;
	public Image[] Btn_OptIcons;

	public Text txt_SignIn;
	public Text txt_TotalCoins_menu;

	[HideInInspector]
	public Color Color_Yellow;

	public GameMenuState GameStateAt;
	public Vector2[] MissionRewards;
	
	/// <summary>
	/// Writes defaults only for keys that are missing, so existing saves are left alone: 100 coins,
	/// one unlocked mission, level details "111" and a zero score for each MissionHS key.
	/// </summary>
	void Awake()
	{
		myScript = this;

		if(!PlayerPrefs.HasKey (MyGamePrefs.Total_Coins))
		{
			PlayerPrefs.SetInt( MyGamePrefs.Total_Coins,100);
		}

		if(!PlayerPrefs.HasKey (MyGamePrefs.Unlkd_Missions))
		{
			PlayerPrefs.SetInt( MyGamePrefs.Unlkd_Missions,1);
		}
		if(!PlayerPrefs.HasKey (MyGamePrefs.Level_Details))
		{
			PlayerPrefs.SetString( MyGamePrefs.Level_Details,"111");
		}
	
		
		for(int i=0;i<MyGamePrefs.MissionHS.Length;i++)
		{
			if(!PlayerPrefs.HasKey (MyGamePrefs.MissionHS[i]))
			{
				PlayerPrefs.SetInt( MyGamePrefs.MissionHS[i],0);
			}
		}

		// The sign-in label is set once here; the event handler subscribed in OnEnable keeps it
		// current after that.
		if(AdsManager.Instance != null)
		{
			UpdatePlayGamesText(PlayGameServicesHandler.Instance.IsSignedIn());
		}
	}

	void OnEnable()
	{
		PlayGameServicesHandler.PlayGamesSignInEvent += UpdatePlayGamesText;
	}
	
	void OnDisable()
	{
		PlayGameServicesHandler.PlayGamesSignInEvent -= UpdatePlayGamesText;
	}


	// Use this for initialization
	void Start () 
	{

		// Every time the menu starts, the game mode, theme and time choices reset to 1, and the
		// stored mission number resets to 1, whatever was saved before.
		Count_GameMode = 1;
		Check_Mode(Count_GameMode);

		Count_Theme = 1;
		Check_Theme(Count_Theme);

		Count_ThemeTime = 1;
		Check_ThemeTime(Count_ThemeTime);

		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode,Count_GameMode);

		PlayerPrefs.SetInt( MyGamePrefs.Selected_MissionNo,1);


		// TotalCoins is loaded before Check_Coins so that the tween inside runs from the stored
		// value to the same value and the labels do not count up on start.
		TotalCoins = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);
		
		Check_Coins();

		if(AdsManager.Instance != null)
		{
			AdsManager.Instance.SetStatus(ReachedPage.Menu,0);
		}
	}

	void UpdatePlayGamesText(bool isSignedIn)
	{
		if(AdsManager.Instance != null)
		{
			if(isSignedIn)
			{
				txt_SignIn.text = "Sign Out";
			}
			else
			{
				txt_SignIn.text = "Sign In";
			}
		}
	}

	void Update ()
	{
	}

	/// <summary>
	/// Keeps the old TotalCoins, reloads the saved total and writes it to every label at once. It
	/// then runs a 2-second linear iTween.ValueTo from the old to the new value that calls
	/// Load_Coins on each update, so the labels count up or down. For example, going from 100 to
	/// 250 shows the in-between values over 2 seconds.
	/// </summary>
	public void Check_Coins()
	{
		int TempCoins = TotalCoins;
		TotalCoins = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);
		for (int i = 0; i < Text_TotalCoins.Length; i++) 
		{
			Text_TotalCoins[i].text = ""+TotalCoins;
		}

		iTween.ValueTo(this.gameObject, iTween.Hash("from", TempCoins, "to", TotalCoins, "time", 2, "delay", 0, "easetype", iTween.EaseType.linear,"onupdate", "Load_Coins", "oncomplete", "ImageFillAmountN","oncompletetarget", this.gameObject));
	}


	/// <summary>
	/// Called by the tween in Check_Coins with each in-between value.
	/// </summary>
	public void Load_Coins(int TempCoins)
	{
		for (int i = 0; i < Text_TotalCoins.Length; i++) 
		{
			Text_TotalCoins[i].text = ""+TempCoins;
		}
	}


	public void BtnAct_Play()
	{
		Tween_Menu.myScript.Menu_Out ();

		Tween_Upgrade.myScript.Upgrade_In ();

		Is_LookAtBike = true;

	}

	public void BtnAct_NextUpgrade()
	{
		Tween_Upgrade.myScript.Upgrade_Out ();
		Tween_Mode.myScript.GameMode_In ();

		UpgradeManager.myScript.Set_BikeDetails ();
	}

	/// <summary>
	/// TempCount is 1-based. Button TempCount-1 gets the yellow sprite with black title and icon,
	/// and every other button gets its grey sprite with white. BtnImage, the two sprite arrays,
	/// Btn_OptTtls and Btn_OptIcons are read at the same index, so they need at least as many
	/// entries as BtnImage.
	/// </summary>
	public void Check_OptBtns(int TempCount)
	{
		
		for(int i=0;i<BtnImage.Length ;i++)
		{
			if(i==TempCount-1)
			{
				BtnImage[TempCount-1].GetComponent<Image>().sprite=BtnImages_Yellow[TempCount-1];
				Btn_OptTtls[TempCount-1].color=Color.black;
				Btn_OptIcons[TempCount-1].color=Color.black;
			}
			else
			{
				BtnImage[i].GetComponent<Image>().sprite=BtnImages_Grey[i];
				Btn_OptTtls[i].color=Color.white;
				Btn_OptIcons[i].color=Color.white;
			}
		}
	}


	public void BtnAct_Opt()
	{
		Tween_Menu.myScript.Menu_Out ();

		Tween_Opt.myScript.Options_In ();

	}

	/// <summary>
	/// Count is 1-based: icon Count-1 is tinted Color_Sel and its marker is shown, and all others
	/// are reset. A Count of 0 or above the array length leaves every icon unselected.
	/// Icons_GModeShow is indexed alongside Icons_GameMode.
	/// </summary>
	public void Check_Mode(int Count)
	{
		Count_GameMode = Count;
		for (int i = 0; i < Icons_GameMode.Length; i++) 
		{
			if (i == Count_GameMode - 1)
			{ 
				Icons_GameMode[i].GetComponent<Image>().color = Color_Sel;
				Icons_GModeShow[i].gameObject.SetActive(true);
			}
			else
			{
				Icons_GameMode[i].GetComponent<Image>().color = Color.white;
				Icons_GModeShow[i].gameObject.SetActive(false);
			}
		}

	}
	
	/// <summary>
	/// Same 1-based highlight pattern as Check_Mode, but the loop bound is Icons_GameMode.Length.
	/// Icon_Themes and Icon_ThemesShow therefore need at least that many entries.
	/// </summary>
	public void Check_Theme(int Count)
	{
		Count_Theme = Count;
		for (int i = 0; i < Icons_GameMode.Length; i++) 
		{
			if (i == Count_Theme - 1) 
			{
				Icon_Themes[i].GetComponent<Image>().color = Color_Sel;
				Icon_ThemesShow[i].gameObject.SetActive(true);
			}
			else 
			{
				Icon_Themes[i].GetComponent<Image>().color = Color.white;
				Icon_ThemesShow[i].gameObject.SetActive(false);
			}
		}
	}

	

	
	/// <summary>
	/// Mode 1 opens mission selection with the highest unlocked mission already chosen. Modes 2 to
	/// 4 all open the theme panel, and any other value does nothing.
	/// </summary>
	public void Check_ModeNext()
	{
		switch(Count_GameMode)
		{
		case 1:
			Tween_Mode.myScript.ModePanles_Out();
			Tween_Mode.myScript.MissionSel_In();
			Assign_Level(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
			break;



		case 2:
			Tween_Mode.myScript.ModePanles_Out();
			Tween_Themes.myScript.Themes_In();
			break;
		case 3:
			Tween_Mode.myScript.ModePanles_Out();
			Tween_Themes.myScript.Themes_In();
			break;
		case 4:
			Tween_Mode.myScript.ModePanles_Out();
			Tween_Themes.myScript.Themes_In();
			break;
		}
	}


	/// <summary>
	/// Stores the three-character level code that Check_LevelDetails later decodes.
	/// </summary>
	public void Load_Mission(string _leveldetails)
	{
		PlayerPrefs.SetString(MyGamePrefs.Level_Details,_leveldetails);
	}
	/// <summary>
	/// _levelnum is 1-based and indexes both Task1Strings and MissionRewards at _levelnum-1, so
	/// both arrays need at least _levelnum entries.
	/// </summary>
	public void Assign_Level(int _levelnum)
	{
		PlayerPrefs.SetInt( MyGamePrefs.Selected_MissionNo,_levelnum);
		   
		Text_MissionNo.text="Mission "+_levelnum;
		Text_Task1.text =""+ Task1Strings[_levelnum-1];
		
		// The x reward is shown only when this is the highest unlocked mission. Every other
		// mission shows the y reward.
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions)==_levelnum)
		{
			Text_Task2.text ="Complete the Mission To Get " + MissionRewards[_levelnum-1].x + " Coins";
		}
		else if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions)-1 ==_levelnum)
		{
			Text_Task2.text ="Complete the Mission To Get " + MissionRewards[_levelnum-1].y + " Coins";
		}else
			Text_Task2.text ="Complete the Mission To Get " + MissionRewards[_levelnum-1].y + " Coins";
		
		iTween.ShakePosition( Text_MissionNo.gameObject,iTween.Hash("x", 20, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.linear));

		// The bounce-in scale runs only when Panel_Task1 has no iTween component, which is when no
		// tween is running on it. Quick repeated selections therefore do not stack scale tweens.
		if(Tween_Mode.myScript.Panel_Task1.gameObject.GetComponent<iTween>() == null)
			
		{
			iTween.ScaleFrom(Tween_Mode.myScript.Panel_Task1.gameObject, iTween.Hash("x", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
			iTween.ScaleFrom(Tween_Mode.myScript.Panel_Task2.gameObject, iTween.Hash("x", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		}
		
		LevelDetails.myScript.Check_SelMission();

	}
	
	public void Load_GameForMissions()
	{

		Check_LevelDetails ();

	}
	/// <summary>
	/// Decodes the saved code one character at a time. Character 2 sets the road layout (1 or 2),
	/// character 0 picks the area (1 City, 2 HighWay, 3 SnowLand, 4 Desert) and character 1 picks
	/// the time (1 Day, 2 Evng, 3 Night). For example, "231" loads HighWay_Day with layout 1. A
	/// digit outside these sets leaves that setting unchanged, or loads no scene.
	/// </summary>
	void Check_LevelDetails()
	{

		char[] levelDetails = PlayerPrefs.GetString (MyGamePrefs.Level_Details).ToCharArray ();
		Debug.Log (PlayerPrefs.GetString (MyGamePrefs.Level_Details).ToCharArray ().Length);
		for (int i = 0; i < levelDetails.Length; i++) {
			Debug.Log (levelDetails [i]);	
		}

		if (levelDetails [2] == '1') {

			MyGamePrefs.Sel_WayType =1;


		} else if (levelDetails [2] == '2') {

			MyGamePrefs.Sel_WayType =2;
		}


		if (levelDetails [0] == '1') {
			if (levelDetails [1] == '1') {
				LoadingManager.SceneName = "City_Day";
				Application.LoadLevel ("Loading");
			} else if (levelDetails [1] == '2') {
				LoadingManager.SceneName = "City_Evng";
				Application.LoadLevel ("Loading");
			} else if (levelDetails [1] == '3') {
				LoadingManager.SceneName = "City_Night";
				Application.LoadLevel ("Loading");
			}

		} else if (levelDetails [0] == '2') {
			if (levelDetails [1] == '1') {
				LoadingManager.SceneName = "HighWay_Day";
				Application.LoadLevel ("Loading");
			} else if (levelDetails [1] == '2') {
				LoadingManager.SceneName = "HighWay_Evng";
				Application.LoadLevel ("Loading");
			} else if (levelDetails [1] == '3') {
				LoadingManager.SceneName = "HighWay_Night";
				Application.LoadLevel ("Loading");
			}

		} else if (levelDetails [0] == '3') {
			if (levelDetails [1] == '1') {
				LoadingManager.SceneName = "SnowLand_Day";
				Application.LoadLevel ("Loading");
			} else if (levelDetails [1] == '2') {
				LoadingManager.SceneName = "SnowLand_Evng";
				Application.LoadLevel ("Loading");
			} else if (levelDetails [1] == '3') {
				LoadingManager.SceneName = "SnowLand_Night";
				Application.LoadLevel ("Loading");
			}		

		} else if (levelDetails [0] == '4') {
			if (levelDetails [1] == '1') {
				LoadingManager.SceneName = "Desert_Day";
				Application.LoadLevel ("Loading");
			} else if (levelDetails [1] == '2') {
				LoadingManager.SceneName = "Desert_Evng";
				Application.LoadLevel ("Loading");
			} else if (levelDetails [1] == '3') {
				LoadingManager.SceneName = "Desert_Night";
				Application.LoadLevel ("Loading");
			}		
		}


		// Only if a SoundsManager exists: the menu music is handed to ValueTo.VolumeTo with a
		// target of 0.2.
		if(SoundsManager.myScript!=null)
		{
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_Menu,0.2f,2,0,iTween.EaseType.linear);
		}
	}

	public void Social_In()
	{
		Tween_Social.myScript.Panel_IN ();
	}
	
	public void Social_Out()
	{
		Tween_Social.myScript.Panel_out ();

		// The coin label is reread from storage when the social panel closes, so coins earned
		// there show up on the menu.
		txt_TotalCoins_menu.text = ""+PlayerPrefs.GetInt (MyGamePrefs.Total_Coins);


	}


	/// <summary>
	/// Layout 1 puts sprites 1 and 2 on the two buttons and shows marker 0. Layout 2 uses sprites 0
	/// and 3 and shows marker 1, so WayModeSpties needs four entries. Sel_WayType is set to
	/// TempCount even when it is neither value.
	/// </summary>
	public void Check_WayMode(int TempCount)
	{
		
		if (TempCount == 1) {
			Btn_1WayMode.GetComponent<Image>().sprite=WayModeSpties[1];
			Btn_2WayMode.GetComponent<Image>().sprite=WayModeSpties[2];

			Icons_WayModeShow [0].gameObject.SetActive (true);
			Icons_WayModeShow[1].gameObject.SetActive(false);

		} else if (TempCount == 2) {
			Btn_1WayMode.GetComponent<Image>().sprite=WayModeSpties[0];
			Btn_2WayMode.GetComponent<Image>().sprite=WayModeSpties[3];

			Icons_WayModeShow [0].gameObject.SetActive (false);
			Icons_WayModeShow[1].gameObject.SetActive(true);

		}
		MyGamePrefs.Sel_WayType=TempCount;
	}

	public void Check_ThemeTime(int Count)
	{
		Count_ThemeTime = Count;
		for (int i = 0; i < Icon_ThemeTime.Length; i++) 
		{
			if (i == Count_ThemeTime - 1) 
			{
				Icon_ThemeTime[i].GetComponent<Image>().color = Color_Sel;
				Icon_ThemeTimeShow[i].gameObject.SetActive(true);
			}
			else 
			{
				Icon_ThemeTime[i].GetComponent<Image>().color = Color.white;
				Icon_ThemeTimeShow[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The scene index works out to (Count_Theme-1)*3 + (Count_ThemeTime-1), with three times per
	/// theme. For example, theme 3 at time 2 uses ThemeNames[7]. If either counter is outside 1 to
	/// 4 or 1 to 3, no scene loads, but the game mode is still saved.
	/// </summary>
	public void Load_Theme()
	{
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode,Count_GameMode);

		if (Count_ThemeTime == 1) {
			
			if (Count_Theme == 1) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [0];
				Application.LoadLevel ("Loading");
			} else if (Count_Theme == 2) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [3];
				Application.LoadLevel ("Loading");
			} else if (Count_Theme == 3) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [6];
				Application.LoadLevel ("Loading");
			} else if (Count_Theme == 4) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [9];
				Application.LoadLevel ("Loading");
			}
		} else if (Count_ThemeTime == 2) {
			if (Count_Theme == 1) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [1];
				Application.LoadLevel ("Loading");
			} else if (Count_Theme == 2) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [4];
				Application.LoadLevel ("Loading");
			} else if (Count_Theme == 3) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [7];
				Application.LoadLevel ("Loading");
			} else if (Count_Theme == 4) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [10];
				Application.LoadLevel ("Loading");
			}
		} else if (Count_ThemeTime == 3) {
			if (Count_Theme == 1) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [2];
				Application.LoadLevel ("Loading");
			} else if (Count_Theme == 2) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [5];
				Application.LoadLevel ("Loading");
			} else if (Count_Theme == 3) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [8];
				Application.LoadLevel ("Loading");
			} else if (Count_Theme == 4) {
				LoadingManager.SceneName = MyGamePrefs.ThemeNames [11];
				Application.LoadLevel ("Loading");
			}
		}
	}

	public enum GameMenuState
	{
		Menu,
		Settinngs,
		Store,
		Pack,
		Upgrade,
	}

}
