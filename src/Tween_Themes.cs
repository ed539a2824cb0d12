/*
 * Brings in the theme screen: both panels grow to full x and y scale, the time panel starting 0.1
 * s after the other, while the Go button slides to local x 363.
 */
using UnityEngine;

/// <summary>
/// Slides the theme and time-of-day screen in.
/// </summary>
public class Tween_Themes : MonoBehaviour {

	public static Tween_Themes myScript;

	public GameObject Panel_Themes;
	public GameObject Panel_ThemeTime;
	public GameObject Btn_Go;

	void Awake(){
		myScript=this;
	}

	public void Themes_In(){
		iTween.ScaleTo(Panel_Themes.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_ThemeTime.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", .1f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Btn_Go.gameObject, iTween.Hash("x", 363, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	}
}
