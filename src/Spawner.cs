/*
 * Puts the selected bike at this object's position, or at the stored checkpoint when it is
 * nonzero, destroying any earlier bike first.
 */
using UnityEngine;

public class Spawner : MonoBehaviour 
{

	public GameObject[] moto;
	public Transform[] checkpoint;
	
	private GameObject bike;
	
	void Start () 
	{
		GlobalValues.checkpoint = 0;
		Spawn();
		
	}
	
	void Spawn()
	{
		Vector3 pos = transform.position;
		
		if(GlobalValues.checkpoint != 0)
		{
			// Checkpoint numbers start at 1, so checkpoint 1 uses element 0.
			pos = checkpoint[GlobalValues.checkpoint-1].position;
		}
		
		GlobalValues.crash = false;
		Destroy(bike);
		bike = Instantiate(moto[GlobalValues.selectMoto], pos, transform.rotation) as GameObject;
	}
}
