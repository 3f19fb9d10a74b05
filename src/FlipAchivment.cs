/*
 * Counts full rotations of the object named Body and pays a money bonus for each flip, showing a
 * Backflip or Frontflip label for 0.7 seconds; back and front choose which directions are
 * rewarded.
 */
using UnityEngine;

public class FlipAchivment : MonoBehaviour 
{
	public bool back = false;
	public bool front = true;
	
	private GameObject target;
	private float angle = 0;
	
	private bool open = false;
	
	public int money = 10;
	
	private bool moneyAdded = false;
	
	public bool showBackflipGUI = false;
	public bool showFrontflipGUI = false;
	public GUIStyle style;
	
	void Update()
	{
		if(target == null)
		{
			target = GameObject.Find("Body");
		}
		if(!target)
			return;
		
		// Angular velocity about z in rad/s becomes turns: 6.28 rad/s for 0.5 s adds about
		// 360*0.5/360 = 0.5 turn. Positive turns count as a backflip and negative ones as a
		// frontflip.
		angle += target.rigidbody.angularVelocity.z*Mathf.Rad2Deg*Time.deltaTime/360;
		
		if(angle >= 1 && back)
		{
			showBackflipGUI = true;
			// moneyAdded blocks another payment until DisableFlipsEffects clears it 0.7 seconds
			// later, so a second flip inside that window pays nothing.
			if(!moneyAdded)
			{
				GlobalValues.money += money;
				moneyAdded = true;
			}
			Invoke("DisableFlipsEffects", 0.7f);
			angle = 0;
			
		}
		if(angle <= -1 && front)
		{
			showFrontflipGUI = true;
			if(!moneyAdded)
			{
				GlobalValues.money += money;
				moneyAdded = true;
			}
			Invoke("DisableFlipsEffects", 0.7f);
			angle = 0;
		}
	}
	
	void DisableFlipsEffects()
	{
		showBackflipGUI = false;
		showFrontflipGUI = false;
		moneyAdded = false;
	}
	
	void OnGUI()
	{
		if(showBackflipGUI)
		{
			GUI.Label (new Rect(Screen.width*0.2f-50,Screen.height*0.2f,300,100), "Backflip" + "\n+" + money + "$", style);
		}
		if(showFrontflipGUI)
		{
			GUI.Label (new Rect(Screen.width*0.2f-50,Screen.height*0.2f,300,100), "Frontflip" + "\n+" + money + "$", style);
		}
	}
	
}
