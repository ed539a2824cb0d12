/*
 * Drives the tweened entry and exit of the game-mode menu and the mission-selection menu, using
 * only iTween moves and scales plus AlphaScript.AlphFade calls on GameObjects assigned in the
 * Inspector. Each In method animates its widgets to on-screen local positions or full scale. Each
 * Out method sends them to x -1500 or 1500, or to scale 0. The only object switched with SetActive
 * is the unlock-all button. GameMode_In may schedule Move_Panel_Up, which raises the mode panels
 * and brings in the Btn_1Way/Btn_2Way row, so GameMode_Out must cancel that pending call.
 * ModePanles_Out, MissionSel_In and MissionSel_Out hand the screen from the mode panels to the
 * mission list and back.
 */
using UnityEngine;

public class Tween_Mode : MonoBehaviour {

	/// <summary>
	/// Set in Awake so other scripts can reach this instance as Tween_Mode.myScript; if several
	/// instances wake, the last one to run Awake holds it.
	/// </summary>
	public static Tween_Mode myScript;
	
	//game mode selection
	public GameObject BG_MissionSel;
	public GameObject Ttl;
	public GameObject Btn_Back;
	public GameObject Icon;
	public GameObject Btn_Next;
	
	//MissionSel
	public GameObject Btn_BackMS;
	public GameObject Panel_BikeD;
	public GameObject BikeIcon;
	public GameObject Panel_ModeParent;
	public GameObject Panel_Carrer;
	public GameObject Panel_Endless;
	public GameObject Panel_TimeTrail;
	public GameObject Panel_FreeRide;
	public GameObject Panel_Icons;
	public GameObject Btn_1Way;
	public GameObject Btn_2Way;
	public GameObject Ttl_MS;
	public GameObject Btn_Ride;
	public GameObject Panel_Missions;
	public GameObject Panel_Task1;
	public GameObject Panel_Task2;
	
	public GameObject Icon_GM;
	public GameObject Icon_Way;
	public GameObject Icon_Theme;
	public GameObject Icon_ThemeTime;
	public GameObject Icon_MissinoNo;
	
	public GameObject Text_HighScore;
	
	public GameObject Btn_UnlockAllMissions;
	public GameObject ExtraBG;
	
	/// <summary>
	/// Faded with the mode screen, while ExtraBG is faded with the mission screen.
	/// </summary>
	public GameObject ExtraBG_Mode;
	
	void Awake(){
		myScript = this;
		
		
	}


	/// <summary>
	/// Plays the mode screen's entry: the title fades over 2 s while its scale bounces to 1 by 1.1,
	/// side widgets slide to their local x over 1 s, and the four mode panels pop to scale 1 with
	/// delays of 0.5, 0.6, 0.7 and 0.8 s so they appear one after another.
	/// </summary>
	public void GameMode_In () {
	AlphaScript.AlphFade(Ttl.gameObject, 1, 2f, 0, iTween.EaseType.linear , true); 
	iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1.1, "time", 1f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	
	iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -475, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(BikeIcon.gameObject, iTween.Hash("x", -365, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(Icon.gameObject, iTween.Hash("x", 478.7f, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	AlphaScript.AlphFade(Panel_BikeD.gameObject, 1, 1f, 0.25f, iTween.EaseType.linear , true); 
	iTween.MoveTo(Btn_Next.gameObject, iTween.Hash("x", 384, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));

	AlphaScript.AlphFade(ExtraBG_Mode.gameObject, 1, 0.5f, 0, iTween.EaseType.linear , true); 

	iTween.ScaleTo(Panel_Carrer.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .5,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Panel_Endless.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .6,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Panel_TimeTrail.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .7,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Panel_FreeRide.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .8,"easetype", iTween.EaseType.easeOutBounce));
	
	iTween.MoveTo(Icon_GM.gameObject, iTween.Hash("x", -278, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	
	// BG_MissionSel is shared with the mission screen; this call passes 0.5 where MissionSel_In
	// passes 1, and both Out methods pass 0.
	AlphaScript.AlphFade(BG_MissionSel.gameObject, .5f, 1f, 0, iTween.EaseType.linear , true); 
	
	// The row raised by Move_Panel_Up is only shown when MenuManager's Count_GameMode is greater
	// than 1, and the 0.5 s wait matches the delay before the first mode panel starts to grow.
	// Invoke finds the method by its name string, so renaming Move_Panel_Up breaks this call and
	// the CancelInvoke in GameMode_Out without any compile error.
	if(MenuManager.myScript.Count_GameMode>1){
	Invoke("Move_Panel_Up",0.5f);
	}
	
	}//GameMode_In () 
	
	/// <summary>
	/// Sends every mode-screen widget off to x -1500 or 1500, or to scale 0, mostly in 0.5 s. It
	/// also clears the icon strip and the high-score text, which Move_Panel_Up and MissionSel_In
	/// may have brought in.
	/// </summary>
	public void GameMode_Out () {
	// Drops a Move_Panel_Up still pending from GameMode_In; without this, leaving within 0.5 s of
	// entering would slide the way buttons and icons back in after the exit animation.
	CancelInvoke("Move_Panel_Up");
	AlphaScript.AlphFade(Ttl.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
	iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	iTween.MoveTo(BikeIcon.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(Icon.gameObject, iTween.Hash("x", 1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	AlphaScript.AlphFade(Panel_BikeD.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
	iTween.MoveTo(Btn_Next.gameObject, iTween.Hash("x", 1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	AlphaScript.AlphFade(ExtraBG_Mode.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
	
	iTween.ScaleTo(Panel_Carrer.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Panel_Endless.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Panel_TimeTrail.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Panel_FreeRide.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	
	AlphaScript.AlphFade(BG_MissionSel.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
	
	iTween.MoveTo(Icon_GM.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(Icon_Way.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(Icon_Theme.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(Icon_ThemeTime.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(Icon_MissinoNo.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	iTween.MoveTo(Text_HighScore.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
		
	// The way buttons are only scaled to 0 here. Unlike in ModePanles_Out, they are not moved back
	// to x 0, and Panel_ModeParent and Panel_Icons keep whatever height Move_Panel_Up gave them.
	iTween.ScaleTo(Btn_1Way.gameObject, iTween.Hash( "x", 0,"y", 0,"time", 1,"delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Btn_2Way.gameObject, iTween.Hash( "x", 0,"y", 0,"time", 1f,"delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	}
	
	/// <summary>
	/// Clears the title, the back button, the four mode panels, Next and the way buttons. It leaves
	/// the bike panel, BikeIcon, Icon, Icon_GM and both backgrounds untouched.
	/// </summary>
	public void ModePanles_Out () {
	AlphaScript.AlphFade(Ttl.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
	iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	iTween.ScaleTo(Panel_Carrer.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Panel_Endless.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Panel_TimeTrail.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Panel_FreeRide.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	
	iTween.MoveTo(Btn_Next.gameObject, iTween.Hash("x", 1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	// The way buttons are both moved back to x 0 and scaled to 0, so a later Move_Panel_Up again
	// spreads them outward from the centre.
	iTween.MoveTo(Btn_1Way.gameObject, iTween.Hash("x", 0, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(Btn_2Way.gameObject, iTween.Hash("x", 0, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	iTween.ScaleTo(Btn_1Way.gameObject, iTween.Hash( "x", 0,"y", 0,"time", 1,"delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Btn_2Way.gameObject, iTween.Hash( "x", 0,"y", 0,"time", 1f,"delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	}
	
	/// <summary>
	/// Raises Panel_ModeParent to local y -35 and Panel_Icons to y 15. It then spreads Btn_1Way and
	/// Btn_2Way to x -65 and +65 while they grow to scale 1.1, and slides Icon_Way to x -102 and
	/// the high-score text to x 60.
	/// </summary>
	public void Move_Panel_Up () {
	iTween.MoveTo(Panel_ModeParent.gameObject, iTween.Hash("y", -35, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	AlphaScript.AlphFade(Btn_1Way.gameObject, 1, 1f, 0, iTween.EaseType.linear , true); 
	AlphaScript.AlphFade(Btn_2Way.gameObject, 1, 1f, 0, iTween.EaseType.linear , true); 
	
	iTween.MoveTo(Btn_1Way.gameObject, iTween.Hash("x", -65, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(Btn_2Way.gameObject, iTween.Hash("x", 65, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	
	iTween.ScaleTo(Btn_1Way.gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Btn_2Way.gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
	
	iTween.MoveTo(Icon_Way.gameObject, iTween.Hash("x", -102, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	iTween.MoveTo(Panel_Icons.gameObject, iTween.Hash("y", 15f, "time", 1f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	
	iTween.MoveTo(Text_HighScore.gameObject, iTween.Hash("x", 60f, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	}//Move_Panel_Up ()
	
	/// <summary>
	/// Reverses Move_Panel_Up: the parent drops to y -65 and Panel_Icons to y 0, the way buttons
	/// collapse to x 0 and scale 0, and Icon_Way and the high-score text go to x 1500. The -35 and
	/// -65 heights set how far the panels shift, so change them in both methods together.
	/// </summary>
	public void Move_Panel_Down () {
	iTween.MoveTo(Panel_ModeParent.gameObject, iTween.Hash("y", -65, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	AlphaScript.AlphFade(Btn_1Way.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
	AlphaScript.AlphFade(Btn_2Way.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
	
	iTween.MoveTo(Btn_1Way.gameObject, iTween.Hash("x", 0, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	iTween.MoveTo(Btn_2Way.gameObject, iTween.Hash("x", 0, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	iTween.ScaleTo(Btn_1Way.gameObject, iTween.Hash( "x", 0,"y", 0,"time", 1,"delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	iTween.ScaleTo(Btn_2Way.gameObject, iTween.Hash( "x", 0,"y", 0,"time", 1f,"delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	
	iTween.MoveTo(Icon_Way.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	
	iTween.MoveTo(Panel_Icons.gameObject, iTween.Hash("y", 0, "time", 1f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	
	iTween.MoveTo(Text_HighScore.gameObject, iTween.Hash("x", 1500f, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	}//Move_Panel_Down ()
	
	
	/// <summary>
	/// Brings in the mission screen: its title, back button, ride button and mission number slide
	/// or pop into place, and Panel_Missions slides to x 0 in 0.5 s.
	/// </summary>
	public void MissionSel_In () {
		AlphaScript.AlphFade(BG_MissionSel.gameObject, 1, 1f, 0, iTween.EaseType.linear , true); 
		
		AlphaScript.AlphFade(ExtraBG.gameObject, 1, .5f, 0, iTween.EaseType.linear , true); 
	  	iTween.MoveTo(Btn_BackMS.gameObject, iTween.Hash("x", -475, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		
		AlphaScript.AlphFade(Ttl_MS.gameObject, 1, 2f, 0, iTween.EaseType.linear , true); 
		iTween.ScaleTo(Ttl_MS.gameObject, iTween.Hash("x", 1, "y", 1.1, "time", 1f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo(Panel_Missions.gameObject, iTween.Hash("x", 0, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		// Only x is scaled on the task panels, so their y scale stays at whatever it already is;
		// MissionSel_Out also shrinks only x.
		iTween.ScaleTo(Panel_Task1.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 0.0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Task2.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 0.0f,"easetype", iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo(Btn_Ride.gameObject, iTween.Hash("x", 363, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Icon_MissinoNo.gameObject, iTween.Hash("x", 145, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		
		// Runs last, so the unlock-all button's visibility matches the stored progress each time
		// this screen opens.
		Btn_UnlockMissins();
		}
	
	/// <summary>
	/// Brings back the mode screen's Ttl and Btn_Back using the same values as GameMode_In, while
	/// the mission widgets leave to x 1500, scale 0 or an AlphFade of 0. The mode panels are not
	/// regrown here.
	/// </summary>
	public void MissionSel_Out () {
		AlphaScript.AlphFade(Ttl.gameObject, 1, 2f, 0, iTween.EaseType.linear , true); 
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1.1, "time", 1f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -475, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo(Btn_BackMS.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		
		AlphaScript.AlphFade(Ttl_MS.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
		iTween.ScaleTo(Ttl_MS.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo(Panel_Missions.gameObject, iTween.Hash("x", 1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	  	iTween.MoveTo(Btn_Ride.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		
		AlphaScript.AlphFade(BG_MissionSel.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
		
		iTween.ScaleTo(Panel_Task1.gameObject, iTween.Hash("x", 0, "time", .5f, "delay", 0.0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Task2.gameObject, iTween.Hash("x", 0, "time", .5f, "delay", 0.0f,"easetype", iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo(Icon_MissinoNo.gameObject, iTween.Hash("x", 1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		
		AlphaScript.AlphFade(ExtraBG.gameObject, 0, .5f, 0, iTween.EaseType.linear , true); 
		
		// Set inactive directly with no tween; the next MissionSel_In decides again through
		// Btn_UnlockMissins.
		Btn_UnlockAllMissions.SetActive(false);
		}
		
		/// <summary>
		/// Shows the unlock-all button unless the value stored under the MyGamePrefs.Unlkd_Missions
		/// key is exactly 40. PlayerPrefs.GetInt returns 0 for a key that was never saved, so the
		/// button shows then. A value of 12 shows it, 40 hides it, and any value above 40 shows it
		/// again.
		/// </summary>
		public void Btn_UnlockMissins () {
			if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions)!=40){
				Btn_UnlockAllMissions.SetActive(true);
				}else{
				Btn_UnlockAllMissions.SetActive(false);
				}//if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions)!=40)
			}
			
}
