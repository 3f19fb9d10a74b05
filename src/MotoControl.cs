/*
 * Drives the bike each frame from ControlGUI.accel and ControlGUI.offset. Positive accel spins the
 * rear wheel, and the front one too when both wheels touch something. Negative accel locks the
 * rear wheel, offset tilts the body, and engine pitch follows speed.
 */
using UnityEngine;

public class MotoControl : MonoBehaviour 
{
	public Rigidbody rearWheel;
	public Rigidbody forwrdWheel;
	public float torque = 30;
	public float powerRotation = 20;
	
	public AudioSource sound;
	public AudioClip motor;
	public float maxSpeedSound = 15;
	
	private WheelCollision WCR;
	private WheelCollision WCF;
	
	void Start () 
	{
		// The spin-rate cap takes the torque value, so raising torque also raises the wheels' top
		// speed.
		rearWheel.maxAngularVelocity = torque;
		rearWheel.angularDrag = 0;
		forwrdWheel.maxAngularVelocity = torque;
		forwrdWheel.angularDrag = 0;
		WCR = rearWheel.GetComponent<WheelCollision>();
		WCF = forwrdWheel.GetComponent<WheelCollision>();
		
		sound.clip = motor;
		sound.Play();
		sound.volume = GlobalValues.volume;
	}
	
	void Update () 
	{
		float accel = ControlGUI.accel;
		float offset = ControlGUI.offset;

		// Rotation is unfrozen every frame, so braking holds only while accel stays negative.
		rearWheel.freezeRotation = false;
		if(accel > 0)
		{
			rearWheel.AddTorque(new Vector3(0, 0, -torque));
			Debug.DrawRay(rearWheel.transform.position, Vector3.right * 0.25f, Color.blue);
			if(WCR.collision && WCF.collision)
			{
				forwrdWheel.AddTorque(new Vector3(0, 0, -torque));
				Debug.DrawRay(forwrdWheel.transform.position, Vector3.right * 0.25f, Color.blue);
			}
		}
		else if (accel < 0)
		{
			rearWheel.freezeRotation = true;
		}
		rigidbody.AddTorque(new Vector3(0, 0, offset*powerRotation));
		
		SoundUpdate(accel);
	}
	
	void SoundUpdate(float accel)
	{
		// Multiplying m/s by 3.6 gives km/h. At 7.5 km/h with maxSpeedSound 15, pitch is 1.5, and
		// it stays at 2 from 15 km/h up.
		float curVelocity = rigidbody.velocity.magnitude * 3.6f;
		if(accel > 0)
		{
			sound.pitch = Mathf.Clamp((curVelocity/maxSpeedSound), 0, 1) + 1;
		}
		else
		{
			sound.pitch = 1;
		}
	}
}
