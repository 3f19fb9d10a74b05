/*
 * Resets stars and time at start, then adds frame time while the run has started and is not
 * finished.
 */
using UnityEngine;

public class Timer : MonoBehaviour 
{
	void Start () 
	{
		GlobalValues.stars = 0;
		GlobalValues.time =  0;
	}
	
	void Update () 
	{
		if(GlobalValues.start && !GlobalValues.finish)
		{
			GlobalValues.time += Time.deltaTime;
		}
	}
}
