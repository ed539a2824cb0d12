/*
 * Holds the inspector-configured rules for the current level and decides when it completes or
 * fails. Awake reports the way mode to HR_GamePlayHandler. Start writes the objective text to the
 * object tagged MissionTarget. Check_LevelType, called when LevelManager activates the level, sets
 * up a timer, mission, police chase or fuel drain. Update drains fuel by speed and checks distance
 * targets; the Check_MissionStatus methods are called from outside with running counts. Every
 * completion or fail path first asks Is_LevelOver, so the game state is set at most once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Level_Info : MonoBehaviour
{
	private void Awake()
	{
		Level_Info.myScript = this;
		// HR_GamePlayHandler._instance must already exist when this Awake runs. OneWay passes 0,
		// and any other mode passes 1.
		if (this.m_WayMode == Level_Info.e_WayMode.OneWay)
		{
			HR_GamePlayHandler._instance.Check_WayMode(0);
		}
		else
		{
			HR_GamePlayHandler._instance.Check_WayMode(1);
		}
	}

	private void Start()
	{
		GameObject missionTarget = GameObject.FindGameObjectWithTag("MissionTarget");
		// Without a tagged MissionTarget object, no text is shown and mtext_misionTarget stays
		// unset.
		if (missionTarget != null)
		{
			this.mtext_misionTarget = missionTarget.GetComponent<Text>();
			this.MissionTextDisplay();
		}
	}

	public void Check_LevelType()
	{
		// Level type None matches no branch, so nothing is set up.
		if (this.m_LevelType == Level_Info.e_LevelType.TimeBased)
		{
			Debug.Log("----Reach the Dest Within Time");
			this.Assign_Timer();
			PlayAreaManager.myScript.Is_ProgressBarNeed = true;
		}
		else if (this.m_LevelType == Level_Info.e_LevelType.MissionBased)
		{
			this.Assign_Mission();
		}
		else if (this.m_LevelType == Level_Info.e_LevelType.PoliceChase)
		{
			this.Assign_PoliceChse();
		}
		else if (this.m_LevelType == Level_Info.e_LevelType.FuelBased)
		{
			this.m_FuelInfo.mg_FuelObj.gameObject.SetActive(true);
			this.ms_MissionTextstring = "Reach " + this.m_FuelInfo.mi_TargetKMs + " Km Before Fuel Limit";
			this.Assign_Fuel();
		}
	}

	private void Assign_Timer()
	{
		BikeManager.myScript.LoadTimer();
		BikeManager.myScript.TimerNo = 0;
	}

	private void Assign_Mission()
	{
		// mb_AssignedTime makes the timer load only once, even though Check_MissionStatus calls
		// this again on each counted event.
		if (!this.mb_AssignedTime)
		{
			this.mb_AssignedTime = true;
			BikeManager.myScript.LoadTimer();
		}
	}

	private void Assign_PoliceChse()
	{
		this.m_PoliceChaseInfo.mg_PoliceChaseManager.SetActive(true);
		this.m_PoliceChaseInfo.mg_policeVehicle.SetActive(true);
	}

	/// <summary>
	/// Called every frame from Update for fuel levels. It copies the fuel value to the indicator,
	/// whose fillAmount Unity clamps to 0–1.
	/// </summary>
	public void Assign_Fuel()
	{
		this.m_FuelInfo.im_FuelIndicator.fillAmount = this.m_FuelInfo.mf_FuelVal;
		// Completion is checked before fuel exhaustion. If both happen in the same frame, the
		// state is already LevelComplete, so Is_LevelOver stops the fail.
		if (this.m_FuelInfo.m_FuelType == Level_Info.FuelProperties.e_FuelType.ReachKmsWithinFuelLimit && BikeManager.myScript.TravelledDistance >= this.m_FuelInfo.mi_TargetKMs)
		{
			if (this.Is_LevelOver())
			{
				return;
			}
			GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
			Debug.Log("LC From Fuel_Based KMs");
			GameManager.myScript.LevelComplete_In();
		}
		if (this.m_FuelInfo.mf_FuelVal <= 0f)
		{
			this.m_FuelInfo.mf_FuelVal = 0f;
			if (this.Is_LevelOver())
			{
				return;
			}
			GameManager.myScript.CurrentGameState = GameManager.GameState.LevelFail;
			Debug.Log("LF From Fuel_Based");
			GameManager.myScript.LevelFail_In();
		}
	}

	private void Update()
	{
		if (this.m_LevelType == Level_Info.e_LevelType.FuelBased)
		{
			if (BikeManager.myScript.BikeCurrentSpeed <= 50f)
			{
				// Drain rates per second are 0.008 at 50 or below, 0.015 above 50 up to 100, and
				// 0.02 above 100. Starting from 1 at speed 80, fuel lasts about 1 / 0.015 ≈ 67
				// seconds.
				this.m_FuelInfo.mf_FuelVal -= 0.008f * Time.deltaTime;
			}
			else if (BikeManager.myScript.BikeCurrentSpeed > 50f && BikeManager.myScript.BikeCurrentSpeed <= 100f)
			{
				this.m_FuelInfo.mf_FuelVal -= 0.015f * Time.deltaTime;
			}
			else
			{
				this.m_FuelInfo.mf_FuelVal -= 0.02f * Time.deltaTime;
			}
			this.Assign_Fuel();
		}
		else if (this.m_missionInfo.m_MissionType == Level_Info.MissionProperties.e_MissionType.DestinationReachinKM && BikeManager.myScript.TravelledDistance >= this.m_missionInfo.mi_Target)
		{
			if (this.Is_LevelOver())
			{
				return;
			}
			GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
			GameManager.myScript.LevelComplete_In();
		}
	}

	public void Check_MissionStatus()
	{
		if (this.m_LevelType != Level_Info.e_LevelType.MissionBased)
		{
			return;
		}
		// For OverTake and Combos, mi_Target itself is counted down once per call while it is
		// above 0. At 0, only the state is set; LevelComplete_In is not called here.
		if (this.m_missionInfo.m_MissionType == Level_Info.MissionProperties.e_MissionType.OverTake || this.m_missionInfo.m_MissionType == Level_Info.MissionProperties.e_MissionType.Combos)
		{
			if (this.m_missionInfo.mi_Target > 0)
			{
				this.m_missionInfo.mi_Target--;
				this.Assign_Mission();
			}
			else
			{
				if (this.Is_LevelOver())
				{
					return;
				}
				GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
				Debug.Log("LC From Mission_Based == OverTake");
			}
		}
		else if (this.m_missionInfo.m_MissionType == Level_Info.MissionProperties.e_MissionType.Earn)
		{
			if (this.mi_EarnedScore < this.m_missionInfo.mi_Target)
			{
				// Each call adds mi_ComboVal × 100, so a combo value of 3 adds 300.
				this.mi_EarnedScore += this.mi_ComboVal * 100;
			}
			else
			{
				if (this.Is_LevelOver())
				{
					return;
				}
				GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
				Debug.Log("LC From Mission_Based == Earn");
			}
		}
	}

	public void Check_MissionStatus_OverTake(int TempCount)
	{
		if (this.m_missionInfo.m_MissionType != Level_Info.MissionProperties.e_MissionType.OverTake)
		{
			return;
		}
		// With a target of 5, a count of 5 completes the level and shows "5/5". The counter text
		// is updated even after the level is over.
		if (TempCount >= this.m_missionInfo.mi_Target)
		{
			if (this.Is_LevelOver())
			{
				return;
			}
			GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
			MonoBehaviour.print("LC By Overtake Target");
			GameManager.myScript.LevelComplete_In();
		}
		// Overtake counter in the form count/target.
		PlayAreaManager.myScript.Text_OvertakeCount.text = TempCount + "/" + this.m_missionInfo.mi_Target;
	}

	public void Check_MissionStatus_Combo(int TempCount)
	{
		if (this.m_missionInfo.m_MissionType == Level_Info.MissionProperties.e_MissionType.Combos && TempCount >= this.m_missionInfo.mi_Target)
		{
			if (this.Is_LevelOver())
			{
				return;
			}
			GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
			MonoBehaviour.print("LC By Combo Target");
			GameManager.myScript.LevelComplete_In();
		}
	}

	public void Check_MissionStatus_Score(int TempCount)
	{
		if (this.m_missionInfo.m_MissionType == Level_Info.MissionProperties.e_MissionType.Earn && TempCount >= this.m_missionInfo.mi_Target)
		{
			if (this.Is_LevelOver())
			{
				return;
			}
			GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
			Debug.Log("LC From Mission_Based == Earn");
			GameManager.myScript.LevelComplete_In();
		}
	}

	public void MissionTextDisplay()
	{
		if (this.m_LevelType == Level_Info.e_LevelType.MissionBased)
		{
			if (this.m_missionInfo.m_MissionType == Level_Info.MissionProperties.e_MissionType.OverTake)
			{
				// The mission type enum name, "OverTake", starts the sentence.
				this.ms_MissionTextstring = this.m_missionInfo.m_MissionType + " " + this.m_missionInfo.mi_Target + " Vehicles in " + this.m_missionInfo.mi_MissionTime + " Sec";
				PlayAreaManager.myScript.Panel_OverTakes.gameObject.SetActive(true);
				PlayAreaManager.myScript.Text_OvertakeCount.text = "0/" + this.m_missionInfo.mi_Target;
			}
			else if (this.m_missionInfo.m_MissionType == Level_Info.MissionProperties.e_MissionType.Earn)
			{
				this.ms_MissionTextstring = this.m_missionInfo.m_MissionType + " " + this.m_missionInfo.mi_Target + " Score in " + this.m_missionInfo.mi_MissionTime + " Sec";
			}
			else if (this.m_missionInfo.m_MissionType == Level_Info.MissionProperties.e_MissionType.DestinationReachinKM)
			{
				this.ms_MissionTextstring = "Reach " + this.m_missionInfo.mi_Target + " KM in " + this.m_missionInfo.mi_MissionTime + " Sec";
			}
			else
			{
				// The shown count is one more than mi_Target, so a target of 4 reads "Collect 5
				// Combos".
				this.ms_MissionTextstring = "Collect " + (this.m_missionInfo.mi_Target + 1) + " Combos in " + this.m_missionInfo.mi_MissionTime + " Sec";
			}
		}
		else if (this.m_LevelType == Level_Info.e_LevelType.FuelBased)
		{
			this.ms_MissionTextstring = "Ride for " + this.m_FuelInfo.mi_TargetKMs + " Km before fuel is exhausted";
		}
		else if (this.m_LevelType == Level_Info.e_LevelType.PoliceChase)
		{
			if (PoliceChaseHandler.myScript.m_chaseType == PoliceChaseHandler.e_ChaseType.DriveFast)
			{
				this.ms_MissionTextstring = "Escape the police by riding fast and increasing distance";
			}
			else if (PoliceChaseHandler.myScript.m_chaseType == PoliceChaseHandler.e_ChaseType.EscapeWithInTime)
			{
				this.ms_MissionTextstring = "Dont get busted until the given time";
			}
			else
			{
				// This chase text takes its distance from the fuel settings.
				this.ms_MissionTextstring = "Dont get busted until you reach " + this.m_FuelInfo.mi_TargetKMs + " Km";
			}
		}
		else if (this.m_LevelType == Level_Info.e_LevelType.TimeBased)
		{
			this.ms_MissionTextstring = "Reach the Checkpoints before the time ends";
		}
		// Level type None leaves whatever string was already there.
		this.mtext_misionTarget.text = this.ms_MissionTextstring;
	}

	/// <summary>
	/// True once the state is LevelFail or LevelComplete.
	/// </summary>
	private bool Is_LevelOver()
	{
		return GameManager.myScript.CurrentGameState == GameManager.GameState.LevelFail || GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete;
	}

	public static Level_Info myScript;

	public Level_Info.e_WayMode m_WayMode;

	public Level_Info.e_LevelType m_LevelType;

	[Header("Time_Based Properties :")]
	public Level_Info.TimeBasedProperties m_TimeBasedInfo;

	[Header("Mission_Based Properties :")]
	public Level_Info.MissionProperties m_missionInfo;

	[Header("PoliceChase Properties :")]
	public Level_Info.PoliceChaseProperties m_PoliceChaseInfo;

	[Header("Fuel_Based Properties :")]
	public Level_Info.FuelProperties m_FuelInfo;

	/// <summary>
	/// Accumulated by the Earn branch of Check_MissionStatus.
	/// </summary>
	public int mi_EarnedScore;

	public string ms_MissionTextstring;

	/// <summary>
	/// Multiplier for the Earn score increment, set from outside.
	/// </summary>
	[HideInInspector]
	public int mi_ComboVal;

	/// <summary>
	/// Set in Start from the tagged object; MissionTextDisplay writes to it.
	/// </summary>
	private Text mtext_misionTarget;

	public GameObject Destination_Obj;

	private bool mb_AssignedTime;

	public enum e_WayMode
	{
		OneWay,
		TwoWay
	}

	public enum e_LevelType
	{
		None,
		TimeBased,
		MissionBased,
		PoliceChase,
		FuelBased
	}

	[Serializable]
	public class TimeBasedProperties
	{
		public int[] mi_Timeintervels;
	}

	[Serializable]
	public class MissionProperties
	{
		public enum e_MissionType
		{
			None,
			OverTake,
			Earn,
			Combos,
			DestinationReachinKM
		}

		public MissionProperties.e_MissionType m_MissionType;

		public int mi_MissionTime;

		public int mi_Target;
	}

	[Serializable]
	public class PoliceChaseProperties
	{
		public GameObject mg_PoliceChaseManager;

		public GameObject mg_policeVehicle;

		public float mf_ChaseTargetTime;
	}

	[Serializable]
	public class FuelProperties
	{
		public enum e_FuelType
		{
			None,
			ReachCheckPointWithinFuelLimit,
			ReachKmsWithinFuelLimit
		}

		public FuelProperties.e_FuelType m_FuelType;

		/// <summary>
		/// Target distance for fuel levels, also reused by the police-chase text.
		/// </summary>
		public float mi_TargetKMs;

		/// <summary>
		/// Remaining fuel, drained in Update and clamped to 0 once it runs out.
		/// </summary>
		public float mf_FuelVal;

		public GameObject mg_FuelObj;

		public Image im_FuelIndicator;
	}
}
