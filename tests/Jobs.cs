/*
 * Tests of the level's scripts run one at a time, because they share static state: the scene list,
 * GlobalValues, Input and Time. The constructor clears the scene and sets GlobalValues to values
 * the scripts are expected to replace. It then builds the level and runs two frames, and only
 * after that redirects the console, so the log holds only what each test's own steps print.
 * Helpers send trigger and collision messages the way the example's host does.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test rides the example's level on a new scene, from the frame after the bike has spawned.
public class Jobs
{
	StringWriter log = new StringWriter();
	GameObject bike;
	
	public Jobs()
	{
		// ToArray is needed because Destroy removes objects from the scene list, which a foreach
		// over that list would not allow.
		foreach(GameObject gameObject in GameObject.scene.ToArray())
			GameObject.Destroy(gameObject);
		Input.axes.Clear();
		GlobalValues.start = GlobalValues.finish = true;
		GlobalValues.money = GlobalValues.stars = 9;
		GlobalValues.time = 9;
		GlobalValues.volume = 0.5f;
		Level.Build();
		Frames(2);
		bike = GameObject.Find("Moto");
		Console.SetOut(log);
	}
	
	static void Frames(int count, float length = 1 / 30f)
	{
		for(int i = 0; i < count; i++)
			Time.Frame(length);
	}
	
	void Enter(string trigger, string by = "Moto")
	{
		GameObject.Find(trigger).SendMessage("OnTriggerEnter", GameObject.Find(by).GetComponent<Collider>());
	}
	
	static void Touch(string wheel, string message)
	{
		GameObject.Find(wheel).SendMessage(message, new Collision());
	}
	
	[Fact]
	public void Ride()
	{
		Rigidbody rear = GameObject.Find("Wheel R").rigidbody, front = GameObject.Find("Wheel F").rigidbody;
		AudioSource sound = bike.GetComponent<AudioSource>();
		Assert.True(sound.isPlaying && sound.volume == 0.5f && sound.clip == bike.GetComponent<MotoControl>().motor);
		Input.axes["Vertical"] = 1;
		bike.rigidbody.velocity = new Vector3(2, 0, 0);
		Frames(1);
		Assert.Equal(-1, rear.angularVelocity.z);
		Assert.Equal(0, front.angularVelocity.z);
		Assert.True(sound.pitch > 1);
		Touch("Wheel R", "OnCollisionEnter");
		Touch("Wheel F", "OnCollisionEnter");
		Touch("Wheel F", "OnCollisionEnter");
		Frames(1);
		Touch("Wheel F", "OnCollisionExit");
		Frames(1);
		Touch("Wheel F", "OnCollisionExit");
		Frames(40);
		Assert.Equal(-2, front.angularVelocity.z);
		Assert.Equal(-30, rear.angularVelocity.z, 3);
		Input.axes["Vertical"] = -1;
		Input.axes["Horizontal"] = 0.5f;
		Frames(1);
		Assert.Equal(0, rear.angularVelocity.z);
		Assert.Equal(1, sound.pitch);
		// By the stub's AddTorque, a z spin of 10/30 after one 1/30 s frame from rest means a
		// torque of 10 about z.
		Assert.Equal(10 / 30f, bike.rigidbody.angularVelocity.z, 3);
	}
	
	[Fact]
	public void SpawnsAtSpawnerAndRespawnsAtCheckpoint()
	{
		Assert.Equal(GameObject.Find("Spawner").transform.position, bike.transform.position);
		Enter("Checkpoint");
		Input.key = "r";
		Frames(1);
		// The overloaded == counts a destroyed object as null, so this checks that the old bike
		// has left the scene.
		Assert.True(bike == null);
		Assert.Equal(GameObject.Find("Checkpoint").transform.position, GameObject.Find("Moto").transform.position);
	}
	
	[Fact]
	public void Checkpoint()
	{
		Assert.Null(GameObject.Find("Particles"));
		Enter("Checkpoint");
		Frames(1);
		Assert.Equal(1, GlobalValues.checkpoint);
		Assert.Equal("Checkpoint №1\nCheckpoint\n", log.ToString());
		Assert.NotNull(GameObject.Find("Particles"));
	}
	
	[Fact]
	public void StartLoadsSavedMoney()
	{
		// The constructor set start to true and money to 9; Build's saved 50 is expected to have
		// replaced them.
		Assert.False(GlobalValues.start);
		Assert.Equal(50, GlobalValues.money);
		Enter("Start");
		Assert.True(GlobalValues.start);
		Assert.Equal("Start\n", log.ToString());
	}
	
	[Fact]
	public void TimeRunsFromStartToFinish()
	{
		Assert.Equal(0, GlobalValues.stars);
		// The 1-second frame before Start and the frames after Finish should not count, which
		// leaves the 2-second frame: time 2.
		Time.Frame(1);
		Enter("Start");
		Time.Frame(2);
		Assert.False(GlobalValues.finish);
		Enter("Finish");
		Frames(2);
		Assert.True(GlobalValues.finish);
		Assert.Equal(2, GlobalValues.time);
		Assert.Equal("Start\nFinish\nAchivment: Time\n", log.ToString());
	}
	
	[Fact]
	public void NoTimeAchivmentWhenLate()
	{
		GameObject.Find("Ground").GetComponent<TimeAchivment>().time = 1;
		Enter("Start");
		Time.Frame(2);
		Enter("Finish");
		Frames(1);
		Assert.Equal("Start\nFinish\n", log.ToString());
	}
	
	[Fact]
	public void MoneyPaysOnceAndGoes()
	{
		// The trigger is entered twice but pays once: the 50 saved plus 100 gives 150.
		Enter("Money");
		Enter("Money");
		Time.Frame(0.5f);
		Assert.Equal(150, GlobalValues.money);
		Assert.Equal("+100$\n", log.ToString());
		Assert.Null(GameObject.Find("Money"));
	}
	
	[Fact]
	public void FlipsPayOncePer07Seconds()
	{
		Rigidbody body = GameObject.Find("Body").rigidbody;
		body.angularVelocity = new Vector3(0, 0, 4.2f * (float)Math.PI);
		// At 4.2π rad/s, 20 frames of 1/60 s give 1.4π rad, which is 0.7 of a turn, so nothing is
		// paid yet.
		Frames(20, 1 / 60f);
		Assert.Equal(50, GlobalValues.money);
		// The next second adds 4.2π rad, about two more turns, yet the test expects a single +10.
		Frames(30);
		Assert.Equal(60, GlobalValues.money);
		body.angularVelocity = new Vector3(0, 0, -4.2f * (float)Math.PI);
		Frames(25);
		Assert.Equal(70, GlobalValues.money);
		Assert.Equal("Backflip\n+10$\nFrontflip\n+10$\n", log.ToString());
	}
	
	[Fact]
	public void Star()
	{
		Enter("Star");
		Assert.Equal(1, GlobalValues.stars);
		Assert.Equal("Achivment: Star\n", log.ToString());
		Assert.Null(GameObject.Find("Star"));
	}
	
	[Fact]
	public void FlyNeedsBothWheelsOffForMinDistance()
	{
		Transform rear = GameObject.Find("Wheel R").transform;
		Touch("Wheel R", "OnCollisionEnter");
		rear.position = new Vector3(5, 0, 0);
		Frames(1);
		Touch("Wheel F", "OnCollisionEnter");
		Touch("Wheel R", "OnCollisionExit");
		rear.position = new Vector3(10, 0, 0);
		Frames(1);
		rear.position = new Vector3(11.5f, 0, 0);
		// Both wheels are off only from here, at 11.5, so the rear wheel's earlier moves while the
		// front was down must not count.
		Touch("Wheel F", "OnCollisionExit");
		Frames(1);
		Assert.Equal("", log.ToString());
		rear.position = new Vector3(12, 0, 0);
		Frames(1);
		rear.position = new Vector3(15, 0, 0);
		Frames(1);
		Assert.Equal("Achivment: Fly\n", log.ToString());
	}
	
	[Fact]
	public void IgnoreCollision()
	{
		Assert.True(Physics.GetIgnoreCollision(GameObject.Find("Checkpoint").GetComponent<Collider>(), GameObject.Find("Ground").GetComponent<Collider>()));
	}
	
	[Fact]
	public void TriggersIgnoreOthersThanPlayer()
	{
		// Ground has no tag, unlike the bike, which is tagged Player, so every trigger is expected
		// to ignore it.
		foreach(string trigger in new string[] { "Start", "Checkpoint", "Money", "Star", "Finish" })
			Enter(trigger, "Ground");
		// A one-second frame lets any Invoke calls made by the triggers fall due before the
		// checks.
		Time.Frame(1);
		Assert.Equal("", log.ToString());
		Assert.False(GlobalValues.start || GlobalValues.finish);
		Assert.Equal(0, GlobalValues.checkpoint + GlobalValues.stars);
		Assert.Equal(50, GlobalValues.money);
		Assert.NotNull(GameObject.Find("Star"));
	}
}
