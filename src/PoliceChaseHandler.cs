using UnityEngine;

/// <summary>
/// Data only: the kind of police chase a level runs.
/// </summary>
public class PoliceChaseHandler : MonoBehaviour {

	public static PoliceChaseHandler myScript;

	public enum e_ChaseType{DriveFast, EscapeWithInTime, ReachKms}
	public e_ChaseType m_chaseType;

	void Awake(){
		myScript=this;
	}
}
