using UnityEngine;

/// <summary>
/// The loading scene's script: loads the scene named in SceneName as soon as it starts.
/// </summary>
public class LoadingManager : MonoBehaviour {

	public static LoadingManager myScript;

	public static string SceneName;

	void Awake(){
		myScript=this;
	}

	void Start(){
		Application.LoadLevel(SceneName);
	}
}
