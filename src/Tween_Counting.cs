/*
 * Counts 3, 2, 1 and GO, one step each second, then calls GameManager.Start_Game. Each step sets
 * the text and scales it in from double size.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The 3-2-1-GO countdown before a ride, one step a second, then GameManager.Start_Game.
/// </summary>
public class Tween_Counting : MonoBehaviour {

	public static Tween_Counting myScript;

	public Text Text_Counting;
	[HideInInspector]
	public int Count;

	void Awake(){
		myScript=this;
	}

	public void Tween_CountingIn(){
		Count=3;
		Show_Count("3");
		InvokeRepeating("Count_Down",1f,1f);
	}

	/// <summary>
	/// The first call comes one second after "3", so GO shows at three seconds and the repeat stops
	/// there.
	/// </summary>
	void Count_Down(){
		Count--;
		if(Count>0)
		{
			Show_Count(""+Count);
		}
		else
		{
			Show_Count("GO");
			CancelInvoke("Count_Down");
			GameManager.myScript.Start_Game();
		}
	}

	void Show_Count(string Value){
		Text_Counting.text=Value;
		iTween.ScaleFrom(Text_Counting.gameObject, iTween.Hash("x", 2, "y", 2, "time", 0.5f, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	}
}
