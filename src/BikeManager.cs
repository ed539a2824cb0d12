using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the bike prefab: speed, distance, the level timer, gloves and what the bike runs into.
/// </summary>
public class BikeManager : MonoBehaviour {

	public static BikeManager myScript;

	public enum Bikestate{BikeStopped, BikeMoving, BikeCrashed}
	public Bikestate CurrentBikeState;

	public float mf_pickupValue = 20f;
	public float mf_TopSpeed = 120f;
	[HideInInspector]
	public float BikeCurrentSpeed;
	[HideInInspector]
	public float TravelledDistance;

	public GameObject MyPlayer;
	public GameObject[] Gloves;

	[HideInInspector]
	public int TimerNo;
	public float TimeTrail_Time = 60f;
	[HideInInspector]
	public float mf_Timer;
	[HideInInspector]
	public bool Is_TimerLoaded;

	void Awake(){
		myScript=this;
		CurrentBikeState=Bikestate.BikeStopped;
	}

	public void StartBike(){
		CurrentBikeState=Bikestate.BikeMoving;
		PlayAreaManager.myScript.PlayArea_In();
	}

	/// <summary>
	/// Speed is in km/h, distance in km.
	/// </summary>
	void Update(){
		if(CurrentBikeState!=Bikestate.BikeMoving)
		{
			return;
		}

		BikeCurrentSpeed=Math.Min(BikeCurrentSpeed+mf_pickupValue*Time.deltaTime, mf_TopSpeed);
		TravelledDistance+=BikeCurrentSpeed*Time.deltaTime/3600f;

		Vector3 Pos=MyPlayer.transform.localPosition;
		MyPlayer.transform.localPosition=new Vector3(Pos.x, Pos.y, Pos.z+BikeCurrentSpeed/3.6f*Time.deltaTime);

		PlayAreaManager.myScript.Text_CurrentSpeed.text=string.Empty+(int)BikeCurrentSpeed;
		PlayAreaManager.myScript.Text_TravelledDist.text=TravelledDistance.ToString("0.00", CultureInfo.InvariantCulture);

		if(Is_TimerLoaded)
		{
			mf_Timer-=Time.deltaTime;
			if(mf_Timer<=0f)
			{
				mf_Timer=0f;
				Is_TimerLoaded=false;
				PlayAreaManager.myScript.Text_Time.text="0";
				if(!Is_LevelOver())
				{
					CurrentBikeState=Bikestate.BikeStopped;
					GameManager.myScript.LevelFail_In();
				}
			}
			else
			{
				PlayAreaManager.myScript.Text_Time.text=string.Empty+(int)Math.Ceiling(mf_Timer);
			}
		}
	}

	/// <summary>
	/// Time trial loads TimeTrail_Time. In career and daily missions a time-based level loads its
	/// first interval and each later call (a checkpoint) adds the next one, while a mission-based
	/// level loads its mission time once. Other rides have no timer.
	/// </summary>
	public void LoadTimer(){
		int Mode=GameManager.myScript.Selected_GameMode;
		Level_Info Level=Level_Info.myScript;
		bool Is_Mission=(Mode==1 || Mode==5) && Level!=null;
		if(Mode==3)
		{
			mf_Timer=TimeTrail_Time;
		}
		else if(Is_Mission && Level.m_LevelType==Level_Info.e_LevelType.TimeBased)
		{
			if(Is_TimerLoaded)
			{
				TimerNo++;
			}
			if(TimerNo<Level.m_TimeBasedInfo.mi_Timeintervels.Length)
			{
				mf_Timer+=Level.m_TimeBasedInfo.mi_Timeintervels[TimerNo];
			}
		}
		else if(Is_Mission && Level.m_LevelType==Level_Info.e_LevelType.MissionBased && !Is_TimerLoaded)
		{
			mf_Timer=Level.m_missionInfo.mi_MissionTime;
		}
		else
		{
			return;
		}
		Is_TimerLoaded=true;
	}

	/// <summary>
	/// Selected_Glove is 1-based; only that glove shows.
	/// </summary>
	public void Assign_Gloves(){
		int Selected=PlayerPrefs.GetInt(MyGamePrefs.Selected_Glove);
		for(int i=0;i<Gloves.Length;i++)
		{
			Gloves[i].SetActive(i==Selected-1);
		}
	}

	public void OnTriggerEnter(Collider Obj){
		switch(Obj.tag)
		{
			case "Traffic":
			if(!Is_LevelOver())
			{
				CurrentBikeState=Bikestate.BikeCrashed;
				GameManager.myScript.LevelFail_In();
			}
			break;

			case "NearMiss":
			GameManager.myScript.Add_NearMiss();
			break;

			case "Tile":
			GameManager.myScript.AlignTile();
			break;

			case "Destination":
			if(!Is_LevelOver())
			{
				GameManager.myScript.CurrentGameState=GameManager.GameState.LevelComplete;
				GameManager.myScript.LevelComplete_In();
			}
			break;
		}
	}

	bool Is_LevelOver(){
		return GameManager.myScript.CurrentGameState==GameManager.GameState.LevelFail || GameManager.myScript.CurrentGameState==GameManager.GameState.LevelComplete;
	}
}
