using UnityEngine;

public class WheelCollision : MonoBehaviour 
{
	private bool c;
	public bool collision 
	{
		get{ return c;}
	}
	/// <summary>
	/// One flag for all contacts: leaving any collider clears it even if another is still touching.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		c = true;
	}
	void OnCollisionExit (Collision col)
	{
		c = false;
	}
	void Update()
	{
		if(c == true)
		{
			Debug.DrawRay(transform.position, Vector3.up * 0.5f, Color.green);	
		}
		else
		{
			Debug.DrawRay(transform.position, Vector3.up * 0.5f, Color.red);
		}
	}
}
