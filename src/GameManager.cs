/*
 * A scene controller reached through the static myScript. Awake stores default bike and mode
 * numbers in PlayerPrefs, and Start spawns the chosen bike, sets up the stored mode and switches
 * from menu music to play music. While the bike is neither crashed nor stopped, Update drives
 * Call_Score, which adds speed-based points and throttles itself through Invoke. AlignTile lays
 * road tiles one after another, cycling normal, special and set tiles by counters kept in fields.
 * Near misses feed a combo whose bar drains through Invoke, and the pause, retry, home, complete
 * and fail handlers switch UI, time scale and scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake; other scripts and Check_Combo reach this instance through it, so one
	/// GameManager per scene is expected.
	/// </summary>
	public static GameManager myScript;
	
	public enum GameModes{None,CareerMode,EndLessMode,TimeTrail,FreeRide,DailyMissions};
	/// <summary>
	/// Set by Check_GameMode from the stored number 1 to 5; any other stored number leaves it
	/// unchanged.
	/// </summary>
	public GameModes GameMode;
	
	public enum GameState{None,GamePlay,Pause,PauseCtrls,LevelFail,LevelComplete};
	public GameState CurrentGameState;
	
	public GameObject CurrenTile;
	public GameObject[] DesignTiles;
	public GameObject[] SpecialDesignTiles;
	public GameObject[] SpecificDesignSetTiles;
	/// <summary>
	/// AlignTile places normal tiles while TempCountForInit is below SpecialTileInterval, special
	/// tiles between the two intervals, and starts the set sequence once it reaches
	/// SpecialSetTileInterval.
	/// </summary>
	public int SpecialTileInterval;
	public int SpecialSetTileInterval;
	[HideInInspector]
	public GameObject OldTile;
	/// <summary>
	/// Distance along local z between one placed tile and the next.
	/// </summary>
	public float PositionDiff;
	[HideInInspector]
	public int  GameScore;
	[HideInInspector]
	public float TempScoreMulValue;
	[HideInInspector]
	public bool Is_GameStarted;
	[HideInInspector]
	public bool Is_Align;

	public GameObject Panel_Pause,
						Panel_LF,
						Canvas_LC;
	public GameObject BtnPanel_LC,
						Btn_Panel_LF;
	
	public Text Text_MissionState;
	
	[HideInInspector]
	public int GameTime;

    public int Selected_GameMode;
	public GameObject LevelObj_Missions,
						LevelObj_DailyMissions;
	[HideInInspector]
	public int Count_NearMiss;
	[HideInInspector]
	public int Count_Combo;
	
	public GameObject PlayerRefObj;
	public GameObject[] Player_Bikes;
	/// <summary>
	/// One-based: Player_Bikes is indexed with Selected_Bike-1, so a stored 1 picks the first
	/// prefab.
	/// </summary>
	public int Selected_Bike;
	[HideInInspector]
	public GameObject PlayerBike_Clone;
	
	public GameObject[] AI_Objects;
	
	[HideInInspector]
	public bool Is_ScoreCanAdd;
	public int TempTileCount;
	
	public int TempSpTileCount;
	[HideInInspector]
	public int TempCountForInit;
	[HideInInspector]
	public int TempCountForSetLoop;
	/// <summary>
	/// Once TempCountForSetLoop reaches this, the next set placement uses the last set tile and
	/// ends the sequence.
	/// </summary>
	[HideInInspector]
	public int TempCount_LoopTimes;
	[HideInInspector]
	public GameObject AtPresentTile;
	
	[HideInInspector]
	private bool Is_Set1st;
	[HideInInspector]
	private bool Is_SetLast;
	
	public GameObject Combo_Panel;
	public GameObject Combo_Bar;
	public Text Text_Combo;
	[HideInInspector]
	public int Count_PendingNearMiss;
	[HideInInspector]
	public int Temp_NearMiss;
	private float TempBarValue;


	void Awake ()
    {
		myScript=this;
		GameTime=1;
		
		// First-launch defaults so Start and Check_GameMode read valid one-based numbers: bike 1
		// and mode 1.
		if(!PlayerPrefs.HasKey(MyGamePrefs.Selected_Bike))
		{
			PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike,1);
		}
		if(!PlayerPrefs.HasKey(MyGamePrefs.Selected_GameMode))
		{
			PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode,1);
		}
	}

	void Start () {
		
		Selected_Bike=PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike);
		
		Assign_Player();
		
		Check_GameMode();
		
		TempScoreMulValue=1f;
		Is_ScoreCanAdd=true;
		
		CurrentGameState=GameState.GamePlay;
		
		if(SoundsManager.myScript!=null)
		{
			// Fades menu music to silence over 2 seconds while play music starts and fades up to
			// full over 2 seconds.
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_Menu,0f,2f,0f,iTween.EaseType.linear);
			SoundsManager.myScript.Sound_PlayBg.GetComponent<AudioSource>().Play();
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg,1f,2f,0f,iTween.EaseType.linear);
		}
        if(AdsManager.Instance != null) 
        {
            AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
        }
	}
	
	void Update () {
		if(GameTime==1)
		{  
			if(BikeManager.myScript!=null && (BikeManager.myScript.CurrentBikeState!=BikeManager.Bikestate.BikeCrashed && BikeManager.myScript.CurrentBikeState!=BikeManager.Bikestate.BikeStopped))
			{ 
            	Call_Score();
			}
		}
	}
	
	public void Assign_Player () {
		
		// Instantiate takes the reference object's local position and rotation as world-space
		// values.
		PlayerBike_Clone=(GameObject)(Instantiate(Player_Bikes[Selected_Bike-1].gameObject,PlayerRefObj.transform.localPosition,PlayerRefObj.transform.localRotation));
		
		Tween_Counting.myScript.Tween_CountingIn();
		
		for(int i=0;i<AI_Objects.Length;i++)
		{
			AI_Objects[i].gameObject.SetActive(true);
		}
		
		BikeManager.myScript.Assign_Gloves();
	}
	
	public void ResetPlayer (Vector3 InitPos) {
		// Respawns the selected bike at InitPos with the reference rotation and stores the new
		// instance in PlayerBike_Clone.
		PlayerBike_Clone=(GameObject)(Instantiate(Player_Bikes[Selected_Bike-1].gameObject,InitPos,PlayerRefObj.transform.localRotation));
	}
	
	public void Start_Game () {
		BikeManager.myScript.Invoke("StartBike",0f);
	}
	
	public void Check_GameMode () {
		
		Selected_GameMode=PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode);
		
		// 1 career, 2 endless, 3 time trial, 4 free ride, 5 daily missions; free ride does no
		// further setup and skips Check_WayMode.
		switch(Selected_GameMode)
		{
			
			case 1:
			GameMode=GameModes.CareerMode;
			Assign_MissionMode();
			break;
		
		
			case 2:
			GameMode=GameModes.EndLessMode;
			Assign_EndlessMode();
			break;
		
		
			case 3:
			GameMode=GameModes.TimeTrail;
			Assign_TimeTrail();
			break;
		
		
			case 4:
			GameMode=GameModes.FreeRide;
			break;
		
		
			case 5:
			GameMode=GameModes.DailyMissions;
			Assign_DailyMissions();
			break;
		}
	}
	
	
	public void Assign_MissionMode () {
		PlayAreaManager.myScript.Panel_Task.gameObject.SetActive(true);
		PlayAreaManager.myScript.Task_In();
		
		LevelObj_Missions.gameObject.SetActive(true);
		LevelObj_DailyMissions.gameObject.SetActive(false);
		
		LevelObj_Missions.GetComponent<LevelManager>().Check_Mission();
		
		Check_WayMode();
	}
	
	public void Assign_EndlessMode () {
		
		Check_WayMode();
	}
	
	void Check_WayMode () 
	{
		// Way type 1 selects handler index 0; type 2 selects index 1 and shows the opposite-side
		// panel; other values do nothing.
		if(MyGamePrefs.Sel_WayType == 1)
		{
			HR_GamePlayHandler._instance.Check_WayMode(0);
		}
		else if(MyGamePrefs.Sel_WayType == 2)
		{
			HR_GamePlayHandler._instance.Check_WayMode(1);
			PlayAreaManager.myScript.Panel_OppSide.gameObject.SetActive(true);
		}		
	}


	
	public void Assign_TimeTrail () {
		
		BikeManager.myScript.LoadTimer();
		Check_WayMode();
	}
	
	public void Assign_DailyMissions () {
		PlayAreaManager.myScript.Panel_Task.gameObject.SetActive(true);
		PlayAreaManager.myScript.Task_In();
		
		LevelObj_DailyMissions.gameObject.SetActive(true);
		LevelObj_Missions.gameObject.SetActive(false);
		
		LevelObj_DailyMissions.GetComponent<LevelManager>().Check_Mission();
	
		Check_WayMode();
	}
	
	
	
	/// <summary>
	/// Points depend on speed band and wheelie: below 50 adds 1 (2 with wheelie) and waits 0.25 s,
	/// 50 up to 100 adds 2 (3) and waits 0.01 s, 100 and up adds 3 (4) and waits 0.001 s. Example:
	/// at speed 120 with a wheelie, 4 points are added and scoring resumes after 0.001 s.
	/// </summary>
	public void Call_Score () {
		if(BikeManager.myScript!=null)
		{
			if(Is_ScoreCanAdd)
			{
				if(BikeManager.myScript.BikeCurrentSpeed<50f)
				{
					if(BikeControls.myScript.Is_WheelieUsing)
					{
						GameScore=GameScore+2;
					}
					else
					{
						GameScore=GameScore+1;
					}
					Invoke("CanAddScoreTrue",0.25f);
				}
				else if(BikeManager.myScript.BikeCurrentSpeed>=50f && BikeManager.myScript.BikeCurrentSpeed<100f)
				{
					if(BikeControls.myScript.Is_WheelieUsing)
					{
						GameScore=GameScore+3;
					}
					else
					{
						GameScore=GameScore+2;
					}
					
					Invoke("CanAddScoreTrue",0.01f);
				}
				else if(BikeManager.myScript.BikeCurrentSpeed>=100f)
				{
					if(BikeControls.myScript.Is_WheelieUsing)
					{
						GameScore=GameScore+4;
					}
					else
					{
						GameScore=GameScore+3;
					}
					Invoke("CanAddScoreTrue",0.001f);
				}
				
				// Cleared after the Invoke is scheduled; the delayed CanAddScoreTrue opens the
				// gate again.
				Is_ScoreCanAdd=false;
				BikeControls.myScript.Text_Score.text=string.Empty+GameScore;
				
				
				// Only mission modes report the score, to the Level_Info of the one-based
				// Selected_Mission.
				if(Selected_GameMode==1 || Selected_GameMode==5)
				{
					if(LevelManager.myScript!=null)
					{
						LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission-1].GetComponent<Level_Info>().Check_MissionStatus_Score(GameScore);
					}
				}
			}
		}
	}
	
	void CanAddScoreTrue () {
		Is_ScoreCanAdd=true;
	}
	
	/// <summary>
	/// Phases follow TempCountForInit. Example with SpecialTileInterval 5 and
	/// SpecialSetTileInterval 7: counts 0 to 4 give normal tiles, counts 5 and 6 give special
	/// tiles, count 7 starts the set sequence, and its last tile resets the count to 0.
	/// </summary>
	public void AlignTile()
	{
		if(TempCountForInit<SpecialTileInterval)
		{
			
			AtPresentTile=DesignTiles[TempTileCount].gameObject;
			AtPresentTile.gameObject.SetActive(true);
			// Each new tile sits PositionDiff ahead of the current tile on z, keeping its x and y.
			AtPresentTile.transform.localPosition=new Vector3(CurrenTile.transform.localPosition.x,CurrenTile.transform.localPosition.y,CurrenTile.transform.localPosition.z+PositionDiff);
			
			if(OldTile!=null)
			{
				// The tile two places back is parked and hidden, so only the previous and the new
				// tile stay in place.
				Tile_MovingOutOfScreen(OldTile);
			}
			
			OldTile=CurrenTile;
			CurrenTile=AtPresentTile;
			
			if(TempTileCount<DesignTiles.Length-1)
			{
				TempTileCount++;
			}
			else
			{
				TempTileCount=0;
			}
			
			TempCountForInit++;
			// Starting at 0 lets the first set tile raise it to 1, so middle set tiles begin at
			// index 1.
			TempCountForSetLoop=0;
			
			print("Am Here Normal Loop");
		}
		
		else if(TempCountForInit>=SpecialSetTileInterval)
		{
			if(!Is_Set1st)
			{
				// The first set tile is always index 0.
				AtPresentTile=SpecificDesignSetTiles[0].gameObject;
				AtPresentTile.gameObject.SetActive(true);
				AtPresentTile.transform.localPosition=new Vector3(CurrenTile.transform.localPosition.x,CurrenTile.transform.localPosition.y,CurrenTile.transform.localPosition.z+PositionDiff);
				
				if(OldTile!=null)
				{
					Tile_MovingOutOfScreen(OldTile);
				}
				
				OldTile=CurrenTile;
				CurrenTile=AtPresentTile;
				
				Is_Set1st=true;
				
				TempCountForSetLoop++;
				
			}
			else
			{
				if(Is_SetLast)
				{
					// The last array entry closes the sequence; clearing both flags and the count
					// hands back to normal tiles.
					AtPresentTile=SpecificDesignSetTiles[SpecificDesignSetTiles.Length-1].gameObject;
					AtPresentTile.gameObject.SetActive(true);
					AtPresentTile.transform.localPosition=new Vector3(CurrenTile.transform.localPosition.x,CurrenTile.transform.localPosition.y,CurrenTile.transform.localPosition.z+PositionDiff);
				
					if(OldTile!=null)
					{
						Tile_MovingOutOfScreen(OldTile);
					}
				
					OldTile=CurrenTile;
					CurrenTile=AtPresentTile;
					
					Is_SetLast=false;
					Is_Set1st=false;
					TempCountForInit=0;
				}
				else
				{
					AtPresentTile=SpecificDesignSetTiles[TempCountForSetLoop].gameObject;
					AtPresentTile.gameObject.SetActive(true);
					AtPresentTile.transform.localPosition=new Vector3(CurrenTile.transform.localPosition.x,CurrenTile.transform.localPosition.y,CurrenTile.transform.localPosition.z+PositionDiff);
				
					if(OldTile!=null)
					{
						Tile_MovingOutOfScreen(OldTile);
					}
				
					OldTile=CurrenTile;
					CurrenTile=AtPresentTile;
					
					Is_Set1st=true;
					
					// Middle indices run 1 to Length-2 and wrap to 1. Example with 5 set tiles and
					// TempCount_LoopTimes 3: indices 0, 1, 2 are placed, the count reaches 3 and
					// sets Is_SetLast, then index 4 follows, so index 3 is skipped.
					if(TempCountForSetLoop<SpecificDesignSetTiles.Length-2)
					{
						TempCountForSetLoop++;

						if(TempCountForSetLoop>=TempCount_LoopTimes)
						{
							Is_SetLast=true;
						}
					}
					else
					{
						if(TempCountForSetLoop>=TempCount_LoopTimes)
						{
							Is_SetLast=true;
						}
						TempCountForSetLoop=1;
						
					}
				}
				
				print("Am in Specail Set");
			}
		}
		else
		{
			// Special tiles cycle with their own counter; with none defined, the count resets and
			// a normal tile is placed instead.
			if(SpecialDesignTiles.Length>=1)
			{
				AtPresentTile=SpecialDesignTiles[TempSpTileCount].gameObject;
				AtPresentTile.gameObject.SetActive(true);
				AtPresentTile.transform.localPosition=new Vector3(CurrenTile.transform.localPosition.x,CurrenTile.transform.localPosition.y,CurrenTile.transform.localPosition.z+PositionDiff);
				
				if(OldTile!=null)
				{
					Tile_MovingOutOfScreen(OldTile);
				}
				
				OldTile=CurrenTile;
				CurrenTile=AtPresentTile;
			
				if(TempSpTileCount<SpecialDesignTiles.Length-1)
				{
					TempSpTileCount++;
				}
				else
				{
					TempSpTileCount=0;
				}

				TempCountForInit++;
				
				print("Am Here Only Special Loop");
			}
			else
			{
				TempCountForInit=0;
				AlignTile();
			}
		}
	}
	/// <summary>
	/// Parked far off on x and deactivated until its index comes round again.
	/// </summary>
	void Tile_MovingOutOfScreen (GameObject TileObj) {
		TileObj.gameObject.transform.localPosition=new Vector3(1000f,0f,0f);
		TileObj.gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Count_NearMiss is the total for missions; Temp_NearMiss counts only the running combo.
	/// </summary>
	public void Add_NearMiss () {
		Count_NearMiss++;
		Temp_NearMiss++;
		
		Check_Combo();
		
		if(Selected_GameMode==1 || Selected_GameMode==5)
		{
			LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission-1].GetComponent<Level_Info>().Check_MissionStatus_OverTake(Count_NearMiss);
		}
	}
	
	/// <summary>
	/// Example: a first near miss adds 100; a second before the bar empties makes Temp_NearMiss 2,
	/// starts a combo and adds 200; a third adds 300. Count_PendingNearMiss is raised and cleared
	/// in every call, so the else branch adds 100.
	/// </summary>
	public void Check_Combo () {
		
		Count_PendingNearMiss++;
		
		if(Temp_NearMiss>=2)
		{
			Activate_Combo();
			Count_Combo++;
			
			if(Selected_GameMode==1 || Selected_GameMode==5)
			{
				LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission-1].GetComponent<Level_Info>().Check_MissionStatus_Combo(Count_Combo);
			}
			GameScore=GameScore+(myScript.Temp_NearMiss*100);
			Count_PendingNearMiss=0;
		}
		else
		{
			GameScore=GameScore+(myScript.Count_PendingNearMiss*100);
			Count_PendingNearMiss=0;
		}
	}
	
	public void Activate_Combo () {
		Combo_Panel.gameObject.SetActive(true);
		
		Text_Combo.text="COMBO X"+Temp_NearMiss;
		
		TempBarValue=1f;
		// Cancelling first keeps a single DecreaseBar chain running when combos come quickly.
		CancelInvoke("DecreaseBar");
		DecreaseBar();
	}
	
	/// <summary>
	/// Drops 0.001 every 0.01 s, so a full bar lasts at least 10 seconds; it ends the combo early
	/// once the bike stops moving.
	/// </summary>
	public void DecreaseBar () {
		Combo_Bar.GetComponent<Image>().fillAmount=TempBarValue;
		
		
		if(TempBarValue>0f && BikeManager.myScript.CurrentBikeState==BikeManager.Bikestate.BikeMoving)
		{
			TempBarValue=TempBarValue-0.001f;
			Invoke("DecreaseBar",0.01f);
		}
		else
		{
			TempBarValue=0f;
			Temp_NearMiss=0;
			Combo_Panel.gameObject.SetActive(false);
		}
	}
	
	public void Call_PauseIn () {
		CurrentGameState=GameState.Pause;
		// A time scale of 0 also stalls scaled-time Invokes such as the combo bar and score gate
		// until Pause_Out.
		Time.timeScale=0f;
		Panel_Pause.gameObject.SetActive(true);
	}
	
	public void Pause_Out () {
		Time.timeScale=1f;
		
		CurrentGameState=GameState.GamePlay;
		Panel_Pause.gameObject.SetActive(false);
		BikeControls.myScript.CheckControls();
	}
	
	/// <summary>
	/// A sub-state of pause; time scale stays 0.
	/// </summary>
	public void Call_PauseCtrlsIn () {
		CurrentGameState=GameState.PauseCtrls;
		
	}
	
	public void Call_PauseCtrlsOut () {
		CurrentGameState=GameState.Pause;
	}
	
	public void Call_Retry () {
		// Time scale carries across scene loads, so it is restored before going through the
		// Loading scene with the target in LoadingManager.SceneName.
		Time.timeScale=1f;
		LoadingManager.SceneName=Application.loadedLevelName;
		Application.LoadLevel("Loading");
	}
	
	public void Call_Home () {
		Time.timeScale=1f;
        LoadingManager.SceneName = "Menu_MR";
		Application.LoadLevel("Loading");
	}
	
	public void DummyHome () {
		Time.timeScale=1f;
		LoadingManager.SceneName="MissionSelect";
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// Every listed mode returns to the menu; only career mode sets Is_CameFromMC, and other mode
	/// numbers do nothing.
	/// </summary>
	public void Call_Next () {
		
		if(Selected_GameMode==1)
		{
			MyGamePrefs.Is_CameFromMC=true;
			LoadingManager.SceneName="Menu_MR";
			Application.LoadLevel("Loading");
		}
		else if(Selected_GameMode==5)
		{
			MyGamePrefs.Is_CameFromMC=false;
			LoadingManager.SceneName="Menu_MR";
			Application.LoadLevel("Loading");
		}
		else if(Selected_GameMode==2 || Selected_GameMode==3 || Selected_GameMode==4)
		{
			MyGamePrefs.Is_CameFromMC=false;
			LoadingManager.SceneName="Menu_MR";
			Application.LoadLevel("Loading");
		}
	}
	
	public void LevelComplete_In() {
		PlayAreaManager.myScript.PlayArea_Out();
		// A stopped bike also halts Update scoring and the combo bar.
		BikeManager.myScript.CurrentBikeState=BikeManager.Bikestate.BikeStopped;
		
		Tween_LC.myScript.LC_In();
		Tween_LC.myScript.LCBtn_In();
		
		ScoreManager.myScript.Load_Values();
		
		BtnPanel_LC.gameObject.SetActive(true);
		
		Text_MissionState.text="Mission Completed";
		
		if(SoundsManager.myScript!=null)
		{
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg,0f,1f,0f,iTween.EaseType.linear);
			SoundsManager.myScript.Sound_LC.GetComponent<AudioSource>().Play();
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_LC,1f,1f,0f,iTween.EaseType.linear);
		}

        if(AdsManager.Instance != null) 
        {
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 0);
            // Rate and share dialogs open one second later, only when the ads manager exists.
            Invoke("RateShare", 1);
        }
	}

    public void RateShare() 
    {
        if(AdsManager.Instance) 
        {
            AdsManager.Instance.ShowShareDialog(LevelManager.myScript.Selected_Mission);
            AdsManager.Instance.ShowRateDialog(LevelManager.myScript.Selected_Mission);
        }
    }
	
	public void LevelFail_In () {
		
		// Unlike completion, the bike state is left to whatever caused the crash.
		CurrentGameState=GameState.LevelFail;
		
		Tween_LC.myScript.LC_In();
		Tween_LC.myScript.LFBtn_In();
		
		ScoreManager.myScript.Load_Values();	
		
		Btn_Panel_LF.gameObject.SetActive(true);
		
		Text_MissionState.text="Crashed";
		
		if(SoundsManager.myScript!=null)
		{
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg,0f,1f,0f,iTween.EaseType.linear);
			SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().Play();
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_LF,1f,1f,0f,iTween.EaseType.linear);
		}

        if(AdsManager.Instance != null) { 
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, 0);
        }
	}
}
