/*
 * Brings the end-of-level UI on screen: each method activates objects held by GameManager before
 * tweening them, since a tween on an inactive object does not run.
 */
using UnityEngine;

/// <summary>
/// Brings in the result screen and its level-complete or level-fail buttons.
/// </summary>
public class Tween_LC : MonoBehaviour {

	public static Tween_LC myScript;

	void Awake(){
		myScript=this;
	}

	public void LC_In(){
		GameManager.myScript.Canvas_LC.SetActive(true);
		// ScaleFrom sets x and y to 0.5 at once and bounces back to the canvas's current scale, so
		// a canvas at 1 grows from half size over 0.5 s.
		iTween.ScaleFrom(GameManager.myScript.Canvas_LC.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
	}

	public void LCBtn_In(){
		GameManager.myScript.BtnPanel_LC.SetActive(true);
		iTween.MoveTo(GameManager.myScript.BtnPanel_LC.gameObject, iTween.Hash("y", 0, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	}

	public void LFBtn_In(){
		GameManager.myScript.Panel_LF.SetActive(true);
		GameManager.myScript.Btn_Panel_LF.SetActive(true);
		iTween.ScaleTo(GameManager.myScript.Panel_LF.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameManager.myScript.Btn_Panel_LF.gameObject, iTween.Hash("y", 0, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	}
}
