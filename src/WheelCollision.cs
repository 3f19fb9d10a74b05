using UnityEngine;

public class WheelCollision : MonoBehaviour 
{
	private int c;
	public bool collision 
	{
		get{ return c > 0;}
	}
	void OnCollisionEnter (Collision col)
	{
		c++;
	}
	void OnCollisionExit (Collision col)
	{
		c--;
	}
	void Update()
	{
		if(c > 0)
		{
			Debug.DrawRay(transform.position, Vector3.up * 0.5f, Color.green);	
		}
		else
		{
			Debug.DrawRay(transform.position, Vector3.up * 0.5f, Color.red);
		}
	}
}
