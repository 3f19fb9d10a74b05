// The host's part: builds a small level, then rides it at 30 frames a second with gas held, sending
// the messages that the engine's physics would.
using System;
using UnityEngine;

static public class Level
{
	/// <summary>
	/// Places a named object at x with a Collider; the bike's collider is the one the host passes
	/// to triggers.
	/// </summary>
	static GameObject Put(string name, float x)
	{
		GameObject put = new GameObject(name);
		put.transform.position = new Vector3(x, 0, 0);
		put.AddComponent<Collider>();
		return put;
	}
	
	static public void Build()
	{
		GameObject moto = Put("Moto", 0);
		moto.tag = "Player";
		moto.AddComponent<Rigidbody>();
		MotoControl control = moto.AddComponent<MotoControl>();
		control.sound = moto.AddComponent<AudioSource>();
		control.motor = new AudioClip();
		foreach(string name in new string[] { "Body", "Wheel R", "Wheel F" })
		{
			GameObject part = new GameObject(name);
			part.transform.parent = moto.transform;
			part.AddComponent<Rigidbody>();
			if(name != "Body")
				part.AddComponent<WheelCollision>();
		}
		// These lookups must come before the bike is deactivated, because Find skips objects whose
		// parent is inactive.
		control.rearWheel = GameObject.Find("Wheel R").rigidbody;
		control.forwrdWheel = GameObject.Find("Wheel F").rigidbody;
		// Left inactive, the template runs no scripts and Find skips it, so Find("Moto") can only
		// return a live copy.
		moto.SetActive(false);
		
		GameObject checkpoint = Put("Checkpoint", 10);
		GameObject particles = new GameObject("Particles");
		particles.transform.parent = checkpoint.transform;
		particles.SetActive(false);
		checkpoint.AddComponent<CheckPointScript>().particles = particles;
		
		Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
		spawner.moto = new GameObject[] { moto };
		spawner.checkpoint = new Transform[] { checkpoint.transform };
		GlobalValues.selectMoto = 0;
		// The tests expect this saved 50 to show up in GlobalValues.money after the first frames.
		PlayerPrefs.SetInt("Money", 50);
		
		Put("Start", 2).AddComponent<StartScript>();
		Put("Money", 20).AddComponent<AddMoneyTrigger>();
		Put("Star", 35).AddComponent<StarAchivment>();
		Put("Finish", 45).AddComponent<FinishScript>();
		GameObject ground = Put("Ground", 0);
		ground.AddComponent<Fly>();
		ground.AddComponent<ControlGUI>();
		ground.AddComponent<Timer>();
		ground.AddComponent<TimeAchivment>();
		ground.AddComponent<FlipAchivment>().back = true;
		ground.AddComponent<IgnoreCollision>().ignore = new Collider[] { checkpoint.GetComponent<Collider>() };
	}
	
	static void Main()
	{
		Build();
		Input.axes["Vertical"] = 1;
		Time.Frame(1 / 30f);
		GameObject ridden = null;
		// x is the place along the track in metres, turned is the Body angle already applied, and
		// rides counts the bikes ridden so far.
		float x = 0, turned = 0;
		int rides = 0;
		while(!GlobalValues.finish)
		{
			GameObject bike = GameObject.Find("Moto");
			float from = x;
			if(bike != ridden)
			{
				// A new bike stands inside the trigger that it spawns on.
				ridden = bike;
				rides++;
				x = bike.transform.position.x;
				// For example, a bike spawned at the checkpoint has x = 10 and from = 9.9, so the
				// check 9.9 < 10 <= x fires the checkpoint in this frame.
				from = x - 0.1f;
			}
			// A wheel of 0.3 m; the jump runs from 25 to 31 m, and Body turns once backwards in its first 1.5 m.
			x -= GameObject.Find("Wheel R").rigidbody.angularVelocity.z * 0.3f / 30;
			bool air = x > 25 && x < 31;
			float turn = 2 * (float)Math.PI * Mathf.Clamp((x - 25) / 1.5f, 0, 1);
			// The spin is the angle still to turn times 30, so one 1/30 s frame covers it; at x =
			// 25.75 the target turn is π.
			GameObject.Find("Body").rigidbody.angularVelocity = new Vector3(0, 0, (turn - turned) * 30);
			turned = turn;
			foreach(string name in new string[] { "Moto", "Body", "Wheel R", "Wheel F" })
				GameObject.Find(name).transform.position = new Vector3(x, 0, 0);
			foreach(string name in new string[] { "Wheel R", "Wheel F" })
				if(GameObject.Find(name).GetComponent<WheelCollision>().collision == air)
					GameObject.Find(name).SendMessage(air ? "OnCollisionExit" : "OnCollisionEnter", new Collision());
			foreach(string name in new string[] { "Start", "Checkpoint", "Money", "Star", "Finish" })
			{
				GameObject trigger = GameObject.Find(name);
				// This fires when x passes a trigger during this frame; a trigger that has been
				// removed gives null and is skipped.
				if(trigger && from < trigger.transform.position.x && trigger.transform.position.x <= x)
					trigger.SendMessage("OnTriggerEnter", bike.GetComponent<Collider>());
			}
			// Past the checkpoint, the restart key: the ride goes on from there.
			if(x > 15 && rides == 1)
				Input.key = "r";
			Time.Frame(1 / 30f);
		}
		Console.WriteLine("Time " + GlobalValues.time + " s, money " + GlobalValues.money + "$, stars " + GlobalValues.stars);
	}
}
