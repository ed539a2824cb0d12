/*
 * Makes sure a selected mission is saved, defaulting to 1 when the key is absent. Check_Mission
 * shows only the level object matching that 1-based number, hides the rest, and triggers
 * Level_Info setup for the shown one.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	private void Awake()
	{
		LevelManager.myScript = this;
	}

	private void Start()
	{
		if (!PlayerPrefs.HasKey(MyGamePrefs.Selected_MissionNo))
		{
			PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, 1);
		}
	}

	private void Update()
	{
	}

	public void Check_Mission()
	{
		// With Is_Test set, the inspector value of Selected_Mission is kept instead of the saved
		// one.
		if (!this.Is_Test)
		{
			this.Selected_Mission = PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo);
		}
		for (int i = 0; i < this.LevelObjs.Length; i++)
		{
			// Selected_Mission 2 activates index 1. A value outside the array hides every level,
			// and Check_LevelType is never called.
			if (i == this.Selected_Mission - 1)
			{
				this.LevelObjs[i].gameObject.SetActive(true);
				Level_Info.myScript.Check_LevelType();
			}
			else
			{
				this.LevelObjs[i].gameObject.SetActive(false);
			}
		}
	}

	public static LevelManager myScript;

	public bool Is_Test;

	public int Selected_Mission;

	public GameObject[] LevelObjs;
}
