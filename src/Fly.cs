/*
 * Finds the wheels named Wheel F and Wheel R and logs the achievement once the rear wheel has
 * moved at least minDistance while neither wheel touches anything.
 */
using UnityEngine;

public class Fly : MonoBehaviour 
{
	public float minDistance = 2;
	
	private WheelCollision WCR;
	private WheelCollision WCF;
	
	private bool open = false;
	
	private Vector3 posBack;
	private float distanceFly = 0;
	
	void Update()
	{
		if(open) 
		{
			return;
		}
		
		if((WCR == null) || (WCF == null))
		{
			WCF = GameObject.Find("Wheel F").GetComponent<WheelCollision>();
			WCR = GameObject.Find("Wheel R").GetComponent<WheelCollision>();
			posBack = WCR.transform.position;
		}
		
		if(!WCF.collision && !WCR.collision)
		{
			// Distance is summed frame by frame along the rear wheel's path and is never reset on
			// landing, so separate jumps add up.
			distanceFly += Vector3.Distance(posBack, WCR.transform.position);
			posBack = WCR.transform.position;
			
			if(distanceFly >= minDistance)
			{
				open = true;
				Debug.Log("Achivment: Fly");
			}
		}
		else
		{
			// Keeping posBack current on the ground stops ground travel from being counted when
			// the next jump starts.
			posBack = WCR.transform.position;
		}
	}
	
	void OnGUI()
	{
	}
}
