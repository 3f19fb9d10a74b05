/*
 * Each frame copies both input axes into shared statics, and the r key sends Spawn to the Spawner
 * object.
 */
using UnityEngine;

public class ControlGUI : MonoBehaviour 
{
	static public float accel = 0;
	static public float offset = 0;
	
	void Update()
	{
		accel = Input.GetAxis("Vertical");
		offset = Input.GetAxis("Horizontal");
		if(Input.GetKeyDown("r"))
		{
			GameObject.Find("Spawner").SendMessage("Spawn");
		}
	}
}
