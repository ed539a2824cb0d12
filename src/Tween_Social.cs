/*
 * Shows and hides the social panel by tweening its x and y scale, to 1 over one second or to 0
 * over half a second; z keeps its value.
 */
using UnityEngine;

/// <summary>
/// Scales the social panel in and out.
/// </summary>
public class Tween_Social : MonoBehaviour {

	public static Tween_Social myScript;

	public GameObject Panel_Social;

	void Awake(){
		myScript=this;
	}

	public void Panel_IN(){
		iTween.ScaleTo(Panel_Social.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0,"easetype", iTween.EaseType.easeOutElastic));
	}

	public void Panel_out(){
		iTween.ScaleTo(Panel_Social.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
	}
}
