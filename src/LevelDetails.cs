/*
 * Drives one mission button on a selection screen. Awake caches child objects by index. Start
 * locks or unlocks the button from the saved unlocked-mission count, and shows the saved high
 * score. A repeating call then recolours the title each second, depending on whether the saved
 * selected mission equals MissionNo. myScript points at whichever instance woke last.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDetails : MonoBehaviour
{
	private void Awake()
	{
		LevelDetails.myScript = this;
		// Children are fetched by position (0, 2, 3, 4), so the hierarchy order must match or the
		// wrong objects or a missing Text will be cached.
		this.Alpha = base.gameObject.transform.GetChild(0).gameObject;
		this.Text_MissionTtl = base.gameObject.transform.GetChild(2).GetComponent<Text>();
		this.Text_HighScore = base.gameObject.transform.GetChild(3).GetComponent<Text>();
		this.Lock = base.gameObject.transform.GetChild(4).gameObject;
	}

	private void Start()
	{
		this.Check_LevelDetails();
		// The first call runs after one second, then once every second.
		base.InvokeRepeating("Check_SelMission", 1f, 1f);
	}

	public void Check_LevelDetails()
	{
		int unlockedMissions = PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions);
		// MissionNo is 1-based. With 3 missions unlocked, MissionNo 2 unlocks and reads
		// MissionHS[1].
		if (this.MissionNo <= unlockedMissions)
		{
			this.Lock.gameObject.SetActive(false);
			this.Alpha.gameObject.SetActive(false);
			base.gameObject.GetComponent<Button>().enabled = true;
			this.Text_HighScore.text = "High Score\n" + PlayerPrefs.GetInt(MyGamePrefs.MissionHS[this.MissionNo - 1]);
		}
		else
		{
			this.Lock.gameObject.SetActive(true);
			this.Alpha.gameObject.SetActive(true);
			base.gameObject.GetComponent<Button>().enabled = false;
		}
	}

	public void Check_SelMission()
	{
		int selectedMission = PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo);
		// The scale tween below is the same in both branches; only the title colour depends on the
		// selection.
		if (selectedMission == this.MissionNo)
		{
			this.Text_MissionTtl.color = MenuManager.myScript.Color_Yellow;
			iTween.ScaleTo(this.Text_HighScore.gameObject, iTween.Hash(new object[]
			{
				"x",
				1,
				"y",
				1.1,
				"time",
				1f,
				"delay",
				0,
				"easetype",
				iTween.EaseType.easeOutElastic
			}));
			return;
		}
		this.Text_MissionTtl.color = Color.white;
		iTween.ScaleTo(this.Text_HighScore.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1.1,
			"time",
			1f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
	}

	public static LevelDetails myScript;

	public int MissionNo;

	public GameObject Lock;

	public GameObject Alpha;

	public Text Text_MissionTtl;

	public Text Text_HighScore;
}
