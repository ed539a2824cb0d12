// Stand-in for the game's ad service: no ad or dialog is ever shown; each request is only logged
// (Debug.Lines) so that a run can see what the game asked for.
using UnityEngine;

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	public float levelCompleteAdDelay = 1f;
	public float levelFailAdDelay = 1f;

	void Awake()
	{
		Instance = this;
	}

	public void SetStatus(ReachedPage page, int value)
	{
		Debug.Log("Ads: " + page);
	}

	public void SetStatusWithDelay(ReachedPage page, float delay, int value)
	{
		Debug.Log("Ads: " + page + " after " + delay + " s");
	}

	public void ShowShareDialog(int missionNo)
	{
		Debug.Log("Ads: share dialog for mission " + missionNo);
	}

	public void ShowRateDialog(int missionNo)
	{
		Debug.Log("Ads: rate dialog for mission " + missionNo);
	}
}
