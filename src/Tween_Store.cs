using UnityEngine;

/// <summary>
/// Hides the store's unlock-all buttons once bought.
/// </summary>
public class Tween_Store : MonoBehaviour {

	public static Tween_Store myScript;

	public GameObject Btn_UnlockAllBikes;
	public GameObject Btn_UnlockAllMissions;

	void Awake(){
		myScript=this;
	}

	public void Store_Btn_UnLALLBikes(){
		Btn_UnlockAllBikes.SetActive(false);
	}

	public void Store_Btn_UnLALLMissions(){
		Btn_UnlockAllMissions.SetActive(false);
	}
}
