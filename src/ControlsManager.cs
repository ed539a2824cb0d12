using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The options' controls panel: highlights and saves the chosen steering type.
/// </summary>
public class ControlsManager : MonoBehaviour {

	public static ControlsManager myScript;

	public Image[] Btn_SteeringTypes;

	void Awake(){
		myScript=this;
	}

	public void Check_Controls(){
		int Saved=PlayerPrefs.GetInt(MyGamePrefs.SteeringType);
		for(int i=0;i<Btn_SteeringTypes.Length;i++)
		{
			if(i==Saved)
			{
				Btn_SteeringTypes[i].color=MenuManager.myScript.Color_Sel;
			}
			else
			{
				Btn_SteeringTypes[i].color=Color.white;
			}
		}
	}

	/// <summary>
	/// 0 buttons, 1 tilt.
	/// </summary>
	public void Select_SteeringType(int SteeringType){
		PlayerPrefs.SetInt(MyGamePrefs.SteeringType, SteeringType);
		Check_Controls();
	}
}
