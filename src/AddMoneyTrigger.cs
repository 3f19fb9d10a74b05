/*
 * Credits the shared money total once when an object tagged Player enters this trigger, shows a
 * "+amount$" label for half a second, then destroys itself.
 */
using UnityEngine;

public class AddMoneyTrigger : MonoBehaviour 
{
	public int money = 100;
	private bool showMoneyGUI = false;
	public GUIStyle style;
	
	private bool open = false;
	
	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Player")
		{
			// The open flag stops a second entry during that half second from paying again.
			if(!open)
			{
				GlobalValues.money += money;
			}
			open = true;
			showMoneyGUI = true;
			Invoke("MoneyEffectDisable", 0.5f);
		}
	}
	
	void MoneyEffectDisable()
	{
		showMoneyGUI = false;
		Destroy(gameObject);
	}
	
	void OnGUI()
	{
		if(showMoneyGUI)
		{
			GUI.Label (new Rect(Screen.width*0.2f-50,Screen.height*0.2f,300,100), "+" + money + "$", style);
		}
	}
}
