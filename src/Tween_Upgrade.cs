/*
 * Moves the garage controls on and off screen with iTween. Entering slides the bike arrows and
 * back button to fixed local x positions and scales the title up. Leaving sends those controls to
 * local x of plus or minus 1500 and also pushes out the upgrade panel and UpgradeManager's Next
 * and Buy buttons. The unlock-all button is set from saved data on entry and hidden on exit.
 */
using UnityEngine;

/// <summary>
/// Slides the garage on and off; the unlock-all-bikes button shows only while a bike is locked.
/// </summary>
public class Tween_Upgrade : MonoBehaviour {

	public static Tween_Upgrade myScript;

	public GameObject Panel_Upgrades;
	public GameObject Btn_PrevBike;
	public GameObject Btn_NextBike;
	public GameObject Btn_UnlockBikes;
	public GameObject Ttl;
	public GameObject Btn_Back;

	void Awake(){
		myScript=this;
	}

	public void Upgrade_In(){
		iTween.MoveTo(Btn_PrevBike.gameObject, iTween.Hash("x", -400, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_NextBike.gameObject, iTween.Hash("x", 400, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -475, "time", 1, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		// Entering recomputes the unlock-all button from the saved bike string rather than keeping
		// its last state, so any change to that string shows on the next entry.
		Btn_UnlockAllBikes();
	}

	public void Upgrade_Out(){
		iTween.MoveTo(Btn_PrevBike.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_NextBike.gameObject, iTween.Hash("x", 1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Panel_Upgrades.gameObject, iTween.Hash("x", -1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(UpgradeManager.myScript.Btn_Next.gameObject, iTween.Hash("x", 1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(UpgradeManager.myScript.Btn_Buy.gameObject, iTween.Hash("x", 1500, "time", .5f, "islocal", true, "delay", 0,"easetype", iTween.EaseType.easeOutExpo));
		Btn_UnlockBikes.SetActive(false);
	}

	public void Btn_UnlockAllBikes(){
		// Shown while the saved string holds any '0' character: "110" shows it and "111" hides it.
		// A missing key reads as an empty string, which hides it.
		Btn_UnlockBikes.SetActive(PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).Contains("0"));
	}
}
