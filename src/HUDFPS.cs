using UnityEngine;

/// <summary>
/// Shows average frames per second over each interval on the attached GUIText, coloured by speed.
/// </summary>
public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5F;
	
	private float accum = 0.0F;
	// FPS accumulated over the interval
	private int frames = 0;
	// Frames drawn over the interval
	private float timeleft;
	// Left time for current interval
	
	void Start()
	{
		// Without a GUIText the component disables itself.
		if (!GetComponent<GUIText>())
		{
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	
	void Update () {
		timeleft -= Time.deltaTime;
		// Sums per-frame fps scaled by time scale; at a time scale of 0 the readout is 0.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			float fps = accum/frames;
			string format = System.String.Format("{0:F2} FPS",fps);
			GetComponent<GUIText>().text = format;
			
			// Below 10 shows red, below 30 yellow, otherwise green.
			if(fps < 10f)
			{
				GetComponent<GUIText>().material.color = Color.red;
			}
			else if(fps < 30f)
			{
				GetComponent<GUIText>().material.color = Color.yellow;
			}
			else
			{
				GetComponent<GUIText>().material.color = Color.green;
			}
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
