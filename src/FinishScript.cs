/*
 * Sets the shared finish flag when the Player enters this trigger; Start clears it for a new run.
 */
using UnityEngine;

public class FinishScript : MonoBehaviour 
{
	void Start () 
	{
		GlobalValues.finish = false;
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			GlobalValues.finish = true;
			Debug.Log("Finish");
		}
	}
}
