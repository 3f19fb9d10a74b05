/*
 * Logs the time achievement once, on the first frame where the run is finished within the time
 * limit.
 */
using UnityEngine;

public class TimeAchivment : MonoBehaviour 
{
	public float time = 35;
	
	private bool open = false;
	
	
	void Update()
	{
		if(open)
		{
			return;
		}
		
		if( (GlobalValues.time <= time) && GlobalValues.finish )
		{
			 open = true;
			Debug.Log("Achivment: Time");
		}
	}
}
