/*
 * At startup, turns off physics collisions between this object's collider and each listed
 * collider.
 */
using UnityEngine;

public class IgnoreCollision : MonoBehaviour 
{
	public Collider[] ignore;
	
	void Start()
	{
		for(int i = 0; i < ignore.Length; i++)
		{
			Physics.IgnoreCollision(ignore[i], collider);
		}
	}
}
