// Stand-in for the Unity engine (UnityEngine), with no rendering and no physics: it keeps the loaded
// scene's objects, runs their Awake, Start and Update, and holds the time, input, records and scenes
// that the scripts read. The start registers the scenes, plays the frames and sets the input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool(Object o) { return o!=null; }
	}
	
	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		
		public bool CompareTag(string tag) { return gameObject.tag==tag; }
		
		// Calls the component's method of that name, public or private, when it has one.
		internal void Call(string method, params object[] args)
		{
			MethodInfo m=GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if (m!=null)
				m.Invoke(this,args);
		}
	}
	
	public class MonoBehaviour : Component
	{
		internal bool started;
	}
	
	public class Collider : Component
	{
	}
	
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) {}
	}
	
	public class GameObject : Object
	{
		public string name;
		public string tag="Untagged";
		public Transform transform;
		List<Component> components=new List<Component>();
		
		public GameObject(string name)
		{
			this.name=name;
			Application.objects.Add(this);
			transform=AddComponent<Transform>();
		}
		
		// As in Unity, a behaviour's Awake runs as it is added.
		public T AddComponent<T>() where T : Component, new()
		{
			T c=new T();
			c.gameObject=this;
			components.Add(c);
			if (c is MonoBehaviour)
			{
				Application.behaviours.Add(c as MonoBehaviour);
				c.Call("Awake");
			}
			return c;
		}
		
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components)
				c.Call(methodName,value);
		}
	}
	
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		
		public void LookAt(Transform target)
		{
			Vector3 d=target.position-position;
			float pitch=-Mathf.Atan2(d.y,(float)Math.Sqrt(d.x*d.x+d.z*d.z))*Mathf.Rad2Deg;
			eulerAngles=new Vector3(Mathf.Repeat(pitch,360),Mathf.Repeat(Mathf.Atan2(d.x,d.z)*Mathf.Rad2Deg,360),0);
		}
	}
	
	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x=x; this.y=y; this.width=width; this.height=height; }
	}
	
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x=x; this.y=y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x+b.x,a.y+b.y); }
		public override string ToString() { return "("+x.ToString("0.##")+", "+y.ToString("0.##")+")"; }
	}
	
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x=x; this.y=y; this.z=z; }
		public static Vector3 forward { get { return new Vector3(0,0,1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x*d,a.y*d,a.z*d); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y*b.z-a.z*b.y,a.z*b.x-a.x*b.z,a.x*b.y-a.y*b.x); }
		public override string ToString() { return "("+x.ToString("0.##")+", "+y.ToString("0.##")+", "+z.ToString("0.##")+")"; }
	}
	
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x=x; this.y=y; this.z=z; this.w=w; }
		
		// Degrees about z, then x, then y, as in Unity.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(new Vector3(0,1,0),y)*Axis(new Vector3(1,0,0),x)*Axis(new Vector3(0,0,1),z);
		}
		
		static Quaternion Axis(Vector3 axis, float degrees)
		{
			float half=degrees*Mathf.Deg2Rad/2;
			Vector3 v=axis*(float)Math.Sin(half);
			return new Quaternion(v.x,v.y,v.z,(float)Math.Cos(half));
		}
		
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y,a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,
				a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w,a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
		}
		
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u=new Vector3(q.x,q.y,q.z);
			Vector3 t=Vector3.Cross(u,v)*2;
			return v+t*q.w+Vector3.Cross(u,t);
		}
	}
	
	public static class Mathf
	{
		public const float Deg2Rad=(float)(Math.PI/180);
		public const float Rad2Deg=(float)(180/Math.PI);
		
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y,x); }
		public static float Clamp(float value, float min, float max) { return Math.Max(min,Math.Min(max,value)); }
		public static float Repeat(float t, float length) { return t-Floor(t/length)*length; }
		public static float Lerp(float a, float b, float t) { return a+(b-a)*Clamp(t,0,1); }
		
		// The shortest turn from current to target, within -180..180.
		public static float DeltaAngle(float current, float target)
		{
			float delta=Repeat(target-current,360);
			return delta>180 ? delta-360 : delta;
		}
		
		public static float LerpAngle(float a, float b, float t) { return Lerp(a,a+DeltaAngle(a,b),t); }
	}
	
	public static class Time
	{
		public static float timeScale=1;
		public static float deltaTime;
	}
	
	public static class Screen
	{
		public static int width=800;
		public static int height=480;
	}
	
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	
	// A finger on the screen; its position is in screen pixels, y down from the top.
	public class Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}
	
	public static class Input
	{
		// Set by the start from the user's input.
		public static List<Touch> fingers=new List<Touch>();
		public static bool backKey;
		
		public static int touchCount { get { return fingers.Count; } }
		public static Touch[] touches { get { return fingers.ToArray(); } }
		
		// True in the frame in which a touch begins, as on a phone.
		public static bool GetMouseButtonDown(int button)
		{
			return (button==0)&&fingers.Exists(t=>t.phase==TouchPhase.Began);
		}
		
		public static bool GetKeyDown(KeyCode key) { return (key==KeyCode.Escape)&&backKey; }
		
		// Clears what lasts one frame: lifted fingers go, the others stay still, the back key is let go.
		internal static void EndFrame()
		{
			fingers.RemoveAll(t=>t.phase==TouchPhase.Ended);
			foreach (Touch t in fingers)
				t.phase=TouchPhase.Stationary;
			backKey=false;
		}
	}
	
	public static class PlayerPrefs
	{
		static string file=Path.Combine(AppContext.BaseDirectory,"PlayerPrefs.txt");
		static Dictionary<string,float> values;
		
		// The file that Save writes and the next run reads; setting it reads the records anew from it.
		public static string path { get { return file; } set { file=value; values=null; } }
		
		static Dictionary<string,float> Values()
		{
			if (values==null)
			{
				values=new Dictionary<string,float>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] kv=line.Split('=');
						values[kv[0]]=float.Parse(kv[1],CultureInfo.InvariantCulture);
					}
			}
			return values;
		}
		
		public static float GetFloat(string key)
		{
			float value;
			Values().TryGetValue(key,out value);
			return value;
		}
		
		public static void SetFloat(string key, float value) { Values()[key]=value; }
		
		public static void Save()
		{
			List<string> lines=new List<string>();
			foreach (KeyValuePair<string,float> kv in Values())
				lines.Add(kv.Key+"="+kv.Value.ToString("R",CultureInfo.InvariantCulture));
			File.WriteAllLines(file,lines);
			Console.WriteLine("records saved");
		}
	}
	
	public static class Application
	{
		static List<string> levelNames=new List<string>();
		static List<Action> levelBuilders=new List<Action>();
		static int pending=-1;
		
		public static List<GameObject> objects=new List<GameObject>();
		internal static List<MonoBehaviour> behaviours=new List<MonoBehaviour>();
		public static int loadedLevel;
		public static string loadedLevelName;
		// Set by Quit; the start stops then.
		public static bool quit;
		
		// Registers the next scene in build order with the method that builds its objects.
		public static void AddLevel(string name, Action build)
		{
			levelNames.Add(name);
			levelBuilders.Add(build);
		}
		
		public static void LoadLevel(string name) { pending=levelNames.IndexOf(name); }
		public static void LoadLevel(int index) { pending=index; }
		
		public static void Quit()
		{
			quit=true;
			Console.WriteLine("quit");
		}
		
		// Replaces the whole scene at once, with no finger on it, and starts its components.
		public static void Load(int index)
		{
			pending=-1;
			Input.fingers.Clear();
			objects.Clear();
			behaviours.Clear();
			loadedLevel=index;
			loadedLevelName=levelNames[index];
			Console.WriteLine("scene loaded: "+loadedLevelName);
			levelBuilders[index]();
			StartAll();
		}
		
		static void StartAll()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started)
				{
					b.started=true;
					b.Call("Start");
				}
		}
		
		// One frame of the given length: Start of the components not yet started, Update of every
		// component in the order in which they were added, then a pending scene load.
		public static void Frame(float seconds)
		{
			Time.deltaTime=seconds*Time.timeScale;
			StartAll();
			foreach (MonoBehaviour b in behaviours.ToArray())
				b.Call("Update");
			Input.EndFrame();
			if (pending>=0)
				Load(pending);
		}
	}
	
	public static class Social
	{
		public static LocalUser localUser=new LocalUser();
		static Dictionary<string,List<long>> boards=new Dictionary<string,List<long>>();
		
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.ContainsKey(board))
				boards[board]=new List<long>();
			boards[board].Add(score);
			Console.WriteLine("score reported: "+score+" to "+board);
			if (callback!=null)
				callback(true);
		}
		
		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("leaderboards:");
			foreach (KeyValuePair<string,List<long>> b in boards)
				Console.WriteLine("  "+b.Key+": "+string.Join(", ",b.Value));
		}
	}
	
	// Signed in while the sign-in plug-in's stand-in is.
	public class LocalUser
	{
		public bool authenticated { get { return NerdGPG.Instance().isSignedIn(); } }
	}
}
