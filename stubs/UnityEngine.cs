// A plain stand-in for the part of the Unity engine that the scripts call: an in-memory scene with a
// frame loop, and no physics, rendering or sound. The host (the example, the tests) moves the bike
// and sends the collision and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// A destroyed object has left the scene, and from then on compares equal to null.
		static public implicit operator bool(Object obj)
		{
			GameObject gameObject = obj is Component component ? component.gameObject : obj as GameObject;
			return (object)obj != null && (gameObject is null || GameObject.scene.Contains(gameObject));
		}
		
		static public bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || !a && !b;
		}
		
		static public bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
		
		/// <summary>
		/// This removes a GameObject and its children from the scene at once and ignores
		/// components; Unity waits until the end of the frame and destroys a component passed to
		/// it.
		/// </summary>
		static public void Destroy(Object obj)
		{
			if(obj is GameObject gameObject)
			{
				foreach(GameObject child in gameObject.Children())
					Destroy(child);
				GameObject.scene.Remove(gameObject);
			}
		}
		
		// Copies a GameObject with its children and components; references among them point at the copies.
		static public Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			List<GameObject> tree = new List<GameObject> { (GameObject)original };
			for(int i = 0; i < tree.Count; i++)
				tree.AddRange(tree[i].Children());
			Dictionary<Object, Object> copies = tree.Concat<Object>(tree.SelectMany(g => g.components)).ToDictionary(o => o, o => (Object)o.MemberwiseClone());
			foreach(GameObject gameObject in tree)
			{
				((GameObject)copies[gameObject]).components = gameObject.components.ConvertAll(c => (Component)copies[c]);
				GameObject.scene.Add((GameObject)copies[gameObject]);
			}
			foreach(Object o in copies.Values)
				foreach(FieldInfo field in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if(field.GetValue(o) is Object value && copies.TryGetValue(value, out value))
						field.SetValue(o, value);
			GameObject copy = (GameObject)copies[original];
			Vector3 shift = position - copy.transform.position;
			foreach(Object o in copies.Values)
				if(o is Transform transform)
					transform.position = transform.position + shift;
			copy.transform.rotation = rotation;
			// The copy keeps the original's name and is switched on; Unity adds (Clone) to the
			// name and keeps the original's active state.
			copy.SetActive(true);
			return copy;
		}
	}
	
	public class GameObject : Object
	{
		static public List<GameObject> scene = new List<GameObject>();
		public string name;
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		private bool active = true;
		
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		
		public Rigidbody rigidbody
		{
			get{ return GetComponent<Rigidbody>();}
		}
		
		// Active in the hierarchy: an inactive parent counts.
		internal bool live
		{
			get{ return active && (!transform.parent || transform.parent.gameObject.live);}
		}
		
		static public GameObject Find(string name)
		{
			return scene.Find(g => g.name == name && g.live);
		}
		
		public void SetActive(bool value)
		{
			active = value;
		}
		
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
		
		/// <summary>
		/// A message that no component takes is dropped without a word, while Unity logs an error
		/// by default.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach(Component component in components.ToArray())
				component.Call(methodName, value);
		}
		
		internal List<GameObject> Children()
		{
			return scene.FindAll(g => ReferenceEquals(g.transform.parent, transform));
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject;
		
		public Transform transform
		{
			get{ return gameObject.transform;}
		}
		
		public string tag
		{
			get{ return gameObject.tag;}
		}
		
		public Rigidbody rigidbody
		{
			get{ return gameObject.rigidbody;}
		}
		
		public Collider collider
		{
			get{ return GetComponent<Collider>();}
		}
		
		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
		
		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
		}
	}
	
	public class MonoBehaviour : Component
	{
		static internal List<(MonoBehaviour behaviour, string methodName, float time)> invoked = new List<(MonoBehaviour, string, float)>();
		internal bool started;
		
		public void Invoke(string methodName, float time)
		{
			invoked.Add((this, methodName, Time.time + time));
		}
	}
	
	public class Transform : Component
	{
		/// <summary>
		/// Positions don't follow the parent here: moving a parent leaves its children where they
		/// are, unlike in Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}
	
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float maxAngularVelocity = 7;
		public float angularDrag;
		private bool frozen;
		
		public bool freezeRotation
		{
			set
			{
				frozen = value;
				if(value)
					angularVelocity = new Vector3();
			}
		}
		
		// Unit inertia: the torque changes the spin by torque x deltaTime.
		public void AddTorque(Vector3 torque)
		{
			if(frozen)
				return;
			angularVelocity = angularVelocity + torque * Time.deltaTime;
			if(angularVelocity.magnitude > maxAngularVelocity)
				angularVelocity = angularVelocity * (maxAngularVelocity / angularVelocity.magnitude);
		}
	}
	
	public class Collider : Component
	{
	}
	
	public class Collision
	{
	}
	
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying;
		
		public void Play()
		{
			isPlaying = true;
		}
	}
	
	public class AudioClip : Object
	{
	}
	
	public struct Vector3
	{
		static public Vector3 right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0);
		public float x, y, z;
		
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public float magnitude
		{
			get{ return (float)Math.Sqrt(x * x + y * y + z * z);}
		}
		
		static public Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		
		static public Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		
		static public Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		
		static public float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}
	}
	
	public struct Quaternion
	{
	}
	
	public struct Color
	{
		static public Color red, green, blue;
	}
	
	public struct Rect
	{
		/// <summary>
		/// The arguments are dropped, while Unity's Rect keeps them.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}
	
	public class GUIStyle
	{
	}
	
	static public class GUI
	{
		static internal HashSet<string> shown = new HashSet<string>(), showing = new HashSet<string>();
		
		// Writes a label's text when it appears, not again each frame while it stays.
		static public void Label(Rect position, string text, GUIStyle style)
		{
			if(showing.Add(text) && !shown.Contains(text))
				Console.WriteLine(text);
		}
	}
	
	static public class Screen
	{
		/// <summary>
		/// These are fixed values, where Unity reports the window's size.
		/// </summary>
		static public int width = 800, height = 600;
	}
	
	static public class Debug
	{
		static public void Log(object message)
		{
			Console.WriteLine(message);
		}
		
		static public void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
	
	static public class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory only, where Unity stores them between sessions.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		
		static public int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}
		
		static public void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}
	
	static public class Physics
	{
		static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		
		static public void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}
		
		static public bool GetIgnoreCollision(Collider collider1, Collider collider2)
		{
			return ignored.Contains((collider1, collider2));
		}
	}
	
	static public class Mathf
	{
		public const float Rad2Deg = 180 / (float)Math.PI;
		
		static public float Clamp(float value, float min, float max)
		{
			// Math.Clamp throws when min exceeds max, while Unity's Mathf.Clamp does not.
			return Math.Clamp(value, min, max);
		}
	}
	
	// The host sets the axes and the key pressed in the next frame.
	static public class Input
	{
		static public Dictionary<string, float> axes = new Dictionary<string, float>();
		static public string key;
		
		static public float GetAxis(string axisName)
		{
			// An axis that was never set gives 0 here, while Unity throws for an axis that is not
			// set up.
			return axes.GetValueOrDefault(axisName);
		}
		
		static public bool GetKeyDown(string name)
		{
			return key == name;
		}
	}
	
	static public class Time
	{
		static public float deltaTime;
		static public float time;
		
		// One frame for the host: Start for the scripts not started yet, then Update, OnGUI and the
		// Invoke calls that have fallen due.
		static public void Frame(float length)
		{
			deltaTime = length;
			time += length;
			foreach(string methodName in new string[] { "Start", "Update", "OnGUI" })
			{
				foreach(MonoBehaviour behaviour in GameObject.scene.FindAll(g => g.live).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				{
					if(behaviour && behaviour.started != (methodName == "Start"))
					{
						behaviour.started = true;
						behaviour.Call(methodName);
					}
				}
			}
			foreach(var due in MonoBehaviour.invoked.FindAll(i => i.time <= time))
			{
				MonoBehaviour.invoked.Remove(due);
				if(due.behaviour)
					due.behaviour.Call(due.methodName);
			}
			GUI.shown = GUI.showing;
			GUI.showing = new HashSet<string>();
			Input.key = null;
		}
	}
}
