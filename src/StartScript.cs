/*
 * Loads saved money from PlayerPrefs when the scene starts. Sets the shared start flag, which
 * Timer needs, when the Player enters.
 */
using UnityEngine;

public class StartScript : MonoBehaviour 
{
	void Start () 
	{
		GlobalValues.start = false;
		GlobalValues.money = PlayerPrefs.GetInt("Money");
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			GlobalValues.start = true;
			Debug.Log("Start");
		}
	}
}
