// Turns the typed commands into fingers, the back key, frames of 1/60 s and the car's trigger events,
// and shows what is on screen:
//   tap NAME, hold NAME [DX DY], move NAME DX DY, release NAME, escape, wait SECONDS, enter NAME,
//   exit NAME, show
// NAME is an on-screen element's image or text, or for enter and exit an object's name.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Player
{
	static Dictionary<string,Touch> held=new Dictionary<string,Touch>();
	static int nextFinger;
	
	public static void Run(string line)
	{
		List<string> words=new List<string>(line.Trim().Split(' '));
		string command=words[0];
		words.RemoveAt(0);
		float dx=0, dy=0;
		int n=words.Count;
		if ((n>2)&&float.TryParse(words[n-2],out dx)&&float.TryParse(words[n-1],out dy))
			words.RemoveRange(n-2,2);
		string name=string.Join(" ",words);
		float seconds;
		
		if (command=="tap")
		{
			if (Hold(name,0,0))
				Release(name);
		}
		else if (command=="hold")
			Hold(name,dx,dy);
		else if (command=="move")
			Move(name,dx,dy);
		else if (command=="release")
			Release(name);
		else if (command=="escape")
		{
			Input.backKey=true;
			Frame();
		}
		else if ((command=="wait")&&float.TryParse(name,out seconds))
			for (int i=0; (i<Math.Round(seconds*60))&&!Application.quit; i++)
				Frame();
		else if (command=="enter")
			Trigger(name,"OnTriggerEnter");
		else if (command=="exit")
			Trigger(name,"OnTriggerExit");
		else if (command=="show")
			Show();
		else
			Console.WriteLine("unknown command: "+line);
	}
	
	static void Frame()
	{
		Application.Frame(1/60f);
	}
	
	static UIObject Find(string name)
	{
		UIObject element=UI.instance.elements.Find(e=>e.onScreen&&(e.name==name));
		if (element==null)
			Console.WriteLine("not on screen: "+name);
		return element;
	}
	
	// A finger goes down on the element's centre plus (dx, dy) and stays.
	public static bool Hold(string name, float dx, float dy)
	{
		UIObject element=Find(name);
		if (element==null)
			return false;
		Touch touch=new Touch();
		touch.fingerId=nextFinger++;
		touch.position=element.center+new Vector2(dx,dy);
		Input.fingers.Add(touch);
		held[name]=touch;
		Frame();
		return true;
	}
	
	public static void Move(string name, float dx, float dy)
	{
		UIObject element=Find(name);
		if ((element!=null)&&Held(name))
		{
			held[name].position=element.center+new Vector2(dx,dy);
			held[name].phase=TouchPhase.Moved;
			Frame();
		}
	}
	
	public static void Release(string name)
	{
		if (Held(name))
		{
			held[name].phase=TouchPhase.Ended;
			held.Remove(name);
			Frame();
		}
	}
	
	static bool Held(string name)
	{
		if (!held.ContainsKey(name))
			Console.WriteLine("no finger on "+name);
		return held.ContainsKey(name);
	}
	
	// The car drives into or out of the trigger object, as the physics would report, during a frame.
	public static void Trigger(string name, string message)
	{
		GameObject trigger=Application.objects.Find(o=>o.name==name);
		if (trigger==null)
			Console.WriteLine("no object called "+name);
		else
		{
			trigger.SendMessage(message,Scenes.car);
			Frame();
		}
	}
	
	public static void Show()
	{
		Console.WriteLine("scene: "+Application.loadedLevelName);
		foreach (UIObject e in UI.instance.elements)
			if (e.onScreen&&!string.IsNullOrEmpty(e.name))
			{
				UIButton button=e as UIButton;
				UIToggleButton toggle=e as UIToggleButton;
				Console.WriteLine("  \""+e.name.Replace("\n","\\n")+"\" at "+e.position+
					((button!=null)&&button.highlighted ? " highlighted" : "")+((toggle!=null)&&toggle.selected ? " selected" : ""));
			}
		foreach (GameObject o in Application.objects)
			Console.WriteLine("  "+o.name+" at "+o.transform.position);
	}
}
