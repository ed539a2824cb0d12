using UnityEngine;

/// <summary>
/// Switches between the one-way and two-way traffic sets.
/// </summary>
public class HR_GamePlayHandler : MonoBehaviour {

	public static HR_GamePlayHandler _instance;

	public GameObject[] TrafficSets;

	void Awake(){
		_instance=this;
	}

	/// <summary>
	/// 0 one-way, 1 two-way: only the chosen traffic set stays active.
	/// </summary>
	public void Check_WayMode(int WayMode){
		for(int i=0;i<TrafficSets.Length;i++)
		{
			TrafficSets[i].SetActive(i==WayMode);
		}
	}
}
