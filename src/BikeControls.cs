using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The riding controls: wheelie button state and which steering controls are shown.
/// </summary>
public class BikeControls : MonoBehaviour {

	public static BikeControls myScript;

	public bool Is_WheelieUsing;
	public Text Text_Score;

	void Awake(){
		myScript=this;
	}

	void Start(){
		CheckControls();
	}

	public void Btn_WheelieDown(){
		Is_WheelieUsing=true;
	}

	public void Btn_WheelieUp(){
		Is_WheelieUsing=false;
	}

	/// <summary>
	/// Steering type 0 (buttons, the default) shows the side arrows; 1 (tilt) hides them.
	/// </summary>
	public void CheckControls(){
		PlayAreaManager.myScript.Panel_SideArrows.gameObject.SetActive(PlayerPrefs.GetInt(MyGamePrefs.SteeringType)==0);
	}
}
