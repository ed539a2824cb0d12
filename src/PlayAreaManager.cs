/*
 * Runs the in-game HUD. Each frame it can update a progress bar that maps the player's z position
 * onto the distance to the selected level's destination. On the first such update it lays out
 * checkpoint markers evenly along the bar. The remaining methods slide or scale HUD panels on and
 * off screen with iTween, using local positions, and Awake hides the opposite-side panel until
 * OppSide_In is called. Panels that move out are parked at ±1500 on one axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayAreaManager : MonoBehaviour 
{
	public static PlayAreaManager myScript;

	public GameObject Panel_ProgressBar;
	[HideInInspector]
	public GameObject Slider_ProgressBar;
	[HideInInspector]
	public GameObject[] CheckPoint_Objs;
	[HideInInspector]
	public int CheckPointsCount;
	[HideInInspector]
	public bool Is_ProgressBarNeed;


	public GameObject Panel_Task;

	public GameObject Btn_Pause;

	public GameObject Panel_Wheelie;
	public GameObject Panel_Nitro;
	public GameObject Panel_Horn;
	public GameObject Panel_SideArrows;
	public GameObject Panel_Time;

	public GameObject Panel_Score;
	public GameObject Panel_HighSpeed;
	public GameObject Panel_OppSide;
	public GameObject Panel_Speed;
	public GameObject Panel_Km;
	public GameObject Panel_FuelBar;

	public GameObject Panel_OverTakes;


	public Text Text_Score;
	public Text Text_OppDist;
	public Text Text_HighSpeed;
	public Text Text_CurrentSpeed;
	public Text Text_TravelledDist;
	public Text Text_Time;
	public Text Text_OvertakeCount;

	[HideInInspector]
	public bool Is_OnlyOnce;
	[HideInInspector]
	public float TempPos;


	void Awake()
	{
		myScript = this;

		Panel_OppSide.gameObject.SetActive(false);
	}


	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Is_ProgressBarNeed)
		{
			Check_ProgressBar();	
		}
	}

	/// <summary>
	/// Does nothing until BikeManager.myScript exists. After that, each call sets the slider
	/// maximum to the destination's local z in LevelObjs[Selected_Mission-1] and the value to the
	/// player's local z. For example, a destination at z 2000 with the player at 500 fills a
	/// quarter of the bar.
	/// </summary>
	public void Check_ProgressBar()
	{
		if(BikeManager.myScript!=null)
		{
			Panel_ProgressBar.gameObject.SetActive(true);

			Slider_ProgressBar.GetComponent<Slider>().maxValue=LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission-1].GetComponent<Level_Info>().Destination_Obj.transform.localPosition.z;
			Slider_ProgressBar.GetComponent<Slider>().value=BikeManager.myScript.MyPlayer.transform.localPosition.z;
			if(!Is_OnlyOnce)
			{
				Is_OnlyOnce=true;

				// One checkpoint for each entry in the level's time-interval array.
				CheckPointsCount=LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission-1].GetComponent<Level_Info>().m_TimeBasedInfo.mi_Timeintervels.Length;

				Set_CheckPointPositions();
			}
			
			
		}
	}

	/// <summary>
	/// The 300 units of bar length are split into count+1 gaps using integer division. With 3
	/// checkpoints, TempPos is 300/4 = 75, and markers 0 to 3 sit at x 150, 75, 0 and -75. With 6
	/// checkpoints, 300/7 truncates to 42. When the count is 0, TempPos keeps its previous value
	/// and only marker 0 is shown, at x 150.
	/// </summary>
	public void Set_CheckPointPositions()
	{
		if(CheckPointsCount!=0)
		{
			TempPos = 300 / (LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission-1].GetComponent<Level_Info>().m_TimeBasedInfo.mi_Timeintervels.Length+1);

		}
		
		for(int i=0;i<CheckPoint_Objs.Length;i++)
		{
			// The <= shows count+1 markers, which places one extra at the start position of 150.
			// Markers past that index are hidden.
			if(i<=CheckPointsCount)
			{
				CheckPoint_Objs[i].gameObject.SetActive(true);
				CheckPoint_Objs[i].gameObject.transform.localPosition =(new Vector3(150-(i*TempPos),CheckPoint_Objs[i].gameObject.transform.localPosition.y,CheckPoint_Objs[i].gameObject.transform.localPosition.z));
			}
			else
			{
				CheckPoint_Objs[i].gameObject.SetActive(false);
			}
			
		}
	}
	
	/// <summary>
	/// Slides every gameplay panel to its on-screen local position over 1 second with easeOutExpo.
	/// The high-speed and opposite-side panels are left out; they have their own In methods.
	/// </summary>
	public void PlayArea_In()
	{
		iTween.MoveTo (Btn_Pause.gameObject, iTween.Hash ("x", 482, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Score.gameObject, iTween.Hash ("x",-419.5, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_ProgressBar.gameObject, iTween.Hash ("y",250, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		iTween.MoveTo (Panel_SideArrows.gameObject, iTween.Hash ("x", 347, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Horn.gameObject, iTween.Hash ("x", -474, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Nitro.gameObject, iTween.Hash ("x", -474, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Wheelie.gameObject, iTween.Hash ("x", -387, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Speed.gameObject, iTween.Hash ("x", 427, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Km.gameObject, iTween.Hash ("x", 427, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_FuelBar.gameObject, iTween.Hash ("x", 474.2, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Time.gameObject, iTween.Hash ("x", 427, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo (Panel_OverTakes.gameObject, iTween.Hash ("y",250, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
	}
	/// <summary>
	/// Uses the same on-screen x (-419.5) as the score panel.
	/// </summary>
	public void HighSpeed_In()
	{
		iTween.MoveTo (Panel_HighSpeed.gameObject, iTween.Hash ("x", -419.5, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo)); 
		
	}
	public void HighSpeed_Out()
	{
		iTween.MoveTo (Panel_HighSpeed.gameObject, iTween.Hash ("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInExpo));

	}

	public void OppSide_In()
	{
		iTween.MoveTo (Panel_OppSide.gameObject, iTween.Hash ("x", -419.5, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo)); 
		
	}
	public void OppSide_Out()
	{
		iTween.MoveTo (Panel_OppSide.gameObject, iTween.Hash ("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
		
	}

	/// <summary>
	/// Two scale tweens on one panel: it grows to full size over 0.25 seconds, then, after a
	/// 3-second delay, shrinks back to zero with a bounce. A single call therefore shows the task
	/// briefly and then hides it.
	/// </summary>
	public void Task_In()
	{
		
		iTween.ScaleTo (Panel_Task.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeInCubic));
		iTween.ScaleTo (Panel_Task.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 3, "easetype", iTween.EaseType.easeInBounce));

	}
	/// <summary>
	/// Sends the HUD panels off screen in 0.5 seconds, twice as fast as PlayArea_In. The task panel
	/// alone keeps its 3-second delay before it shrinks.
	/// </summary>
	public void PlayArea_Out()
	{

		iTween.MoveTo (Btn_Pause.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Score.gameObject, iTween.Hash ("x",-1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_ProgressBar.gameObject, iTween.Hash ("y",1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo (Panel_SideArrows.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Horn.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Nitro.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Wheelie.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo (Panel_HighSpeed.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
		iTween.MoveTo (Panel_OppSide.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
		
		iTween.ScaleTo (Panel_Task.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 3, "easetype", iTween.EaseType.easeInBounce));
		iTween.MoveTo (Panel_Speed.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Km.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_FuelBar.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Time.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo (Panel_OverTakes.gameObject, iTween.Hash ("y",1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
	}
}
