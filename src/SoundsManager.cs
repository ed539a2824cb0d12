using UnityEngine;

/// <summary>
/// Holds the game's music objects and keeps them alive from the menu into the riding scenes.
/// </summary>
public class SoundsManager : MonoBehaviour {

	public static SoundsManager myScript;

	public GameObject Sound_Menu;
	public GameObject Sound_PlayBg;
	public GameObject Sound_LC;
	public GameObject Sound_LF;

	void Awake(){
		if(myScript!=null && myScript!=this)
		{
			Destroy(gameObject);
			return;
		}
		myScript=this;
		DontDestroyOnLoad(gameObject);
	}
}
