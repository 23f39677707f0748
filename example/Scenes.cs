// The scenes that Unity would load from its scene files, in build order; each builds its objects
// with the scripts' public fields set.
using UnityEngine;

public static class Scenes
{
	// The player's car, for the trigger volumes.
	public static Collider car;
	static UIToolkit buttons;
	static UIToolkit texts;
	
	static Scenes()
	{
		Application.AddLevel("Title",Title);
		Application.AddLevel("LevelChoice",LevelChoice);
		// Tracks 1 to 3 keep their records under the build indices 2 to 4.
		Application.AddLevel("Scene1",Race);
		Application.AddLevel("Scene2",Race);
		Application.AddLevel("Scene3",Race);
	}
	
	public static void Begin()
	{
		Application.Load(0);
	}
	
	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}
	
	// The UI comes first, so that it hands out the touches before the scripts run.
	static void Toolkits()
	{
		Add<UI>("UI");
		buttons=Add<UIToolkit>("buttonToolkit");
		texts=Add<UIToolkit>("textToolkit");
	}
	
	static void Title()
	{
		Toolkits();
		Title title=Add<Title>("Title");
		title.buttonToolkit=buttons;
		title.textToolkit=texts;
		Add<MyGPG>("MyGPG");
	}
	
	static void LevelChoice()
	{
		Toolkits();
		LevelChoice levels=Add<LevelChoice>("LevelChoice");
		levels.buttonToolkit=buttons;
		levels.textToolkit=texts;
	}
	
	static void Race()
	{
		Toolkits();
		Add<Logic>("Logic").maxLaps=3;
		Menus menus=Add<Menus>("Menus");
		menus.buttonToolkit=buttons;
		menus.textToolkit=texts;
		GUI2 gui=Add<GUI2>("GUI2");
		gui.buttonToolkit=buttons;
		gui.textToolkit=texts;
		// Carries steering, throttle and brake in x, y and z.
		gui.steering=new GameObject("steering").transform;
		
		GameObject player=new GameObject("car");
		player.tag="Player";
		player.transform.eulerAngles=new Vector3(0,90,0);
		car=player.AddComponent<Collider>();
		Add<PlayerCamera>("camera").target=player.transform;
		Add<Tunnel>("tunnel").playerTransform=player.transform;
		
		for (int i=0; i<=3; i++)
			Add<CarCheckpoint>(i==0 ? "line" : "checkpoint"+i).number=i;
		Add<OutOfTrack>("outOfTrack");
	}
}
