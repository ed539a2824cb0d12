using UnityEngine;

/// <summary>
/// On the police chase object: while the bike rides, the police vehicle rides after it along z.
/// Reaching the bike busts it; the bike escapes as the chase type says.
/// </summary>
public class PoliceChaseHandler : MonoBehaviour {

	public static PoliceChaseHandler myScript;

	public enum e_ChaseType{DriveFast, EscapeWithInTime, ReachKms}
	public e_ChaseType m_chaseType;

	/// <summary>The police vehicle's speed, in km/h.</summary>
	public float mf_ChaseSpeed;
	/// <summary>How far, in metres, the bike must lead the police to escape a DriveFast chase.</summary>
	public float mf_EscapeDistance;

	float ChaseTime;

	void Awake(){
		myScript=this;
	}

	/// <summary>
	/// Runs only in GamePlay, so a level that is already over is neither failed nor completed again.
	/// </summary>
	void Update(){
		if(GameManager.myScript.CurrentGameState!=GameManager.GameState.GamePlay || BikeManager.myScript.CurrentBikeState!=BikeManager.Bikestate.BikeMoving)
		{
			return;
		}

		Level_Info Level=Level_Info.myScript;
		Transform Police=Level.m_PoliceChaseInfo.mg_policeVehicle.transform;
		Vector3 Pos=Police.localPosition;
		Police.localPosition=new Vector3(Pos.x, Pos.y, Pos.z+mf_ChaseSpeed/3.6f*Time.deltaTime);
		ChaseTime+=Time.deltaTime;

		float Lead=BikeManager.myScript.MyPlayer.transform.localPosition.z-Police.localPosition.z;
		if(Lead<=0f)
		{
			GameManager.myScript.CurrentGameState=GameManager.GameState.LevelFail;
			GameManager.myScript.LevelFail_In();
		}
		else if((m_chaseType==e_ChaseType.DriveFast && Lead>=mf_EscapeDistance)
			|| (m_chaseType==e_ChaseType.EscapeWithInTime && ChaseTime>=Level.m_PoliceChaseInfo.mf_ChaseTargetTime)
			|| (m_chaseType==e_ChaseType.ReachKms && BikeManager.myScript.TravelledDistance>=Level.m_FuelInfo.mi_TargetKMs))
		{
			GameManager.myScript.CurrentGameState=GameManager.GameState.LevelComplete;
			GameManager.myScript.LevelComplete_In();
		}
	}
}
