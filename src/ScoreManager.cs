using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the result screen and, in career mode, saves the mission high score and pays the mission
/// reward (x for the highest unlocked mission, which unlocks the next, else y).
/// </summary>
public class ScoreManager : MonoBehaviour {

	public static ScoreManager myScript;

	public Text Text_Score;
	public Text Text_NearMiss;
	public Text Text_Combos;
	public Text Text_CoinsWon;

	public Vector2[] MissionRewards;

	void Awake(){
		myScript=this;
	}

	public void Load_Values(){
		Text_Score.text=string.Empty+GameManager.myScript.GameScore;
		Text_NearMiss.text=string.Empty+GameManager.myScript.Count_NearMiss;
		Text_Combos.text=string.Empty+GameManager.myScript.Count_Combo;

		int Reward=0;
		if(GameManager.myScript.Selected_GameMode==1)
		{
			int Mission=LevelManager.myScript.Selected_Mission;
			if(GameManager.myScript.GameScore>PlayerPrefs.GetInt(MyGamePrefs.MissionHS[Mission-1]))
			{
				PlayerPrefs.SetInt(MyGamePrefs.MissionHS[Mission-1], GameManager.myScript.GameScore);
			}

			if(GameManager.myScript.CurrentGameState==GameManager.GameState.LevelComplete)
			{
				if(Mission==PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions))
				{
					Reward=(int)MissionRewards[Mission-1].x;
					if(Mission<40)
					{
						PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, Mission+1);
					}
				}
				else
				{
					Reward=(int)MissionRewards[Mission-1].y;
				}
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)+Reward);
			}
		}
		Text_CoinsWon.text=string.Empty+Reward;
	}
}
