/*
 * Tracks a wheel's contact by counting collision enters minus exits. collision is true while the
 * count is positive, and a green or red debug ray shows the state.
 */
using UnityEngine;

public class WheelCollision : MonoBehaviour 
{
	private int contacts;
	public bool collision 
	{
		get{ return contacts > 0;}
	}
	void OnCollisionEnter (Collision col)
	{
		contacts++;
	}
	void OnCollisionExit (Collision col)
	{
		contacts--;
	}
	void Update()
	{
		if(contacts > 0)
		{
			Debug.DrawRay(transform.position, Vector3.up * 0.5f, Color.green);	
		}
		else
		{
			Debug.DrawRay(transform.position, Vector3.up * 0.5f, Color.red);
		}
	}
}
