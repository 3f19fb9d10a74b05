/*
 * Adds one star when the Player enters this trigger, then removes the object.
 */
using UnityEngine;

public class StarAchivment : MonoBehaviour 
{
	private bool open = false;
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			Destroy(gameObject);
			if(!open)
			{
				GlobalValues.stars++;
			}
			open = true;
			Debug.Log("Achivment: Star");
		}
	}
}
