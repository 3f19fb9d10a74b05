/*
 * When the Player enters, this trigger stores its number as the current checkpoint, turns on its
 * particle object and shows a "Checkpoint" label for half a second.
 */
using UnityEngine;

public class CheckPointScript : MonoBehaviour 
{
	public int numberCheckpoint = 1;
	public GameObject particles;
	private bool showCheckpointGUI = false;
	public GUIStyle style;
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			// Spawner uses checkpoint[n-1] as the respawn point, so numbering starts at 1.
			GlobalValues.checkpoint = numberCheckpoint;
			Debug.Log("Checkpoint №" + numberCheckpoint);
			showCheckpointGUI = true;
			Invoke("CheckpointEffectDisable", 0.5f);
			particles.SetActive(true);
		}
	}
	
	void CheckpointEffectDisable()
	{
		showCheckpointGUI = false;
	}
	
	void OnGUI()
	{
		if(showCheckpointGUI)
		{
			GUI.Label (new Rect(Screen.width*0.2f-50,Screen.height*0.2f,300,100), "Checkpoint", style);
		}
	}
}
