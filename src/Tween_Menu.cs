using UnityEngine;

/// <summary>
/// Slides the main menu off, and after a career mission reopens mission select at the highest
/// unlocked mission.
/// </summary>
public class Tween_Menu : MonoBehaviour {

	public static Tween_Menu myScript;

	public GameObject Logo;
	public GameObject Btn_Play;
	public GameObject Btn_Opt;
	public GameObject Btn_Social;

	void Awake(){
		myScript=this;
	}

	/// <summary>
	/// The Invoke runs after every Start of this frame, so MenuManager.Start's reset of the
	/// selected mission cannot undo the choice.
	/// </summary>
	void Start(){
		if(MyGamePrefs.Is_CameFromMC)
		{
			Invoke("Open_MissionSel",0f);
		}
	}

	void Open_MissionSel(){
		MyGamePrefs.Is_CameFromMC=false;
		Menu_Out();
		MenuManager.myScript.Check_Mode(1);
		MenuManager.myScript.Check_ModeNext();
	}

	public void Menu_Out(){
		iTween.ScaleTo(Logo.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Btn_Play.gameObject, iTween.Hash("x", 1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Opt.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Social.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	}
}
