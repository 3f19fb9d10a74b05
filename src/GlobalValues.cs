/*
 * Static state shared by the scripts: run flags, checkpoint, stars, timer, the bike index used by
 * Spawner, money, volume and the menu status, which SetStatus sets and logs.
 */
using UnityEngine;

public class GlobalValues : MonoBehaviour 
{
	static public bool start = false;
	static public bool finish = false;
	static public bool crash = false;
	static public bool pause = false;
	static public int checkpoint = 0;
	static public int stars = 0;
	static public float time = 0;
	static public int selectMoto = 2;
	static public int money = 0;
	static public float volume = 1;
	
	public enum MenuStatus
	{
		MainMenu,
		Settings,
		SelectMotocircle,
		ExitGame
	}
	static public MenuStatus menuStatus;
	static public void SetStatus(MenuStatus ms)
	{
		Debug.Log("MenuStatus = " + ms);
		GlobalValues.menuStatus = ms;
	}
}
