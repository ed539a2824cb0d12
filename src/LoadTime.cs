/*
 * Trigger that reloads the bike timer when a collider tagged Player enters.
 */
using UnityEngine;

public class LoadTime : MonoBehaviour
{
	private void Awake()
	{
		LoadTime.myScript = this;
	}

	public void OnTriggerEnter(Collider Obj)
	{
		if (Obj.transform.tag == "Player")
		{
			// Looks upward from the entering collider to find the BikeManager that owns it.
			Obj.transform.GetComponentInParent<BikeManager>().LoadTimer();
		}
	}

	private void Update()
	{
	}

	public static LoadTime myScript;
}
