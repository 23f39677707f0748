/*
 * Builds the on-screen driving controls and race readout, then turns button states into steering,
 * throttle and brake values each frame. Start freezes time with a time scale of 0 until the first
 * tap or click clears the "tap to start" text. While Logic reports the race unfinished, Update
 * reads the pedals, gear toggle and wheel, and refreshes lap and time text from Logic. Once the
 * race is finished, it shows the finish menu and holds full brake with no throttle or steering.
 * Escape saves through Logic and quits.
 */
using UnityEngine;

public class GUI2 : MonoBehaviour
{
	
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	
	UIButton gasPedal;
	UIButton brakePedal;
	UIWheel wheel;
	float wheelValue;
	UIToggleButton gear;
	
	public Transform steering;
	
	void Start ()
	{
		UI.instance.setSize();
		
		// Time stays frozen until the first tap in Update sets the scale back to 1.
		Time.timeScale=0;
		gasPedal=UIButton.create(buttonToolkit,"gasPedal1.png","gasPedal2.png",0,0);
		gasPedal.positionFromBottomLeft(0,0);
		
		brakePedal=UIButton.create(buttonToolkit,"brakePedal1.png","brakePedal2.png",0,0);
		brakePedal.pixelsFromBottomLeft(0,100);
		
		gear=UIToggleButton.create(buttonToolkit,"gearUp.png","gearDown.png","gearDown.png",0,0);
		
		gear.pixelsFromBottomLeft(0,200);
		
		wheel=UIWheel.create(buttonToolkit,"wheel.png","wheel.png",0,0);
		wheel.positionFromBottomRight(0,0);
		
		// maxRotation is set by a field initializer, so it already holds its value here even
		// though it is declared further down.
		wheel.setMaxRotation(maxRotation);
		
		text=new UIText(textToolkit,"f2","f2.png");
		tiStart=text.addTextInstance("tap to start",0,0);
		tiStart.positionCenter();
		info=text.addTextInstance("checkpoint:",0,0);
		info.positionFromTopLeft(0,0);
		
		pauseBt=UIButton.create(buttonToolkit,"ic_pause.png","ic_pause.png",0,0);
		pauseBt.pixelsFromTopRight(0,0);
	}

	private float throttle;
	private float brake;
	
	void Update ()
	{
		if (pauseBt.highlighted)
			Menus.instance.pauseMenuShow();
		
		if (!Logic.instance.finished)
		{
			throttle=0;
			if (gasPedal.highlighted)
				throttle=1;
			// The pedal alone gives 0 or 1, so a selected gear turns a pressed pedal into -1.
			// Otherwise the value stays 0 or 1.
			if (gear.selected)
			{
				if (throttle>0)
					throttle*=-1;
			}
			else
				if (throttle<0)
					throttle*=-1;
			
			
			brake=0;
			if (brakePedal.highlighted)
				brake=1;
			
			wheel.update ();
			
			// Example: with maxRotation 360, a wheel value of 90 gives 2*90/360 = 0.5.
			wheelValue=(2*wheel.wheelValue)/maxRotation;
			// The position vector carries steering in x, throttle in y and brake in z.
			steering.position=new Vector3(wheelValue,throttle,brake);
			
			info.text=" lap: "+Logic.instance.lap+"/"+Logic.instance.maxLaps+
				"\ntime: "+HelperTools.timeString2(Logic.instance.timer)+
					"\nto beat: "+HelperTools.timeString2(Logic.instance.bestTime)+
									"\nlap time: "+HelperTools.timeString2(Logic.instance.lapTimer)+
					"\nlast lap: "+HelperTools.timeString2(Logic.instance.lastLap)+
					"\nbest lap: "+HelperTools.timeString2(Logic.instance.bestLap)+"\n";
		
			// The start text is cleared only once, so the tap is handled a single time.
			if (tiStart.text!="")
				if ((Input.touchCount>0) || (Input.GetMouseButtonDown(0)))
				{
					Time.timeScale=1;
					tiStart.text="";
				}
		}
		else
		{
			// This runs every frame after the finish; Menus uses its own flag to build the finish
			// screen only once.
			Menus.instance.finishMenuShow();
			
			throttle=0;
			brake=1;
			wheelValue=0;
			steering.position=new Vector3(wheelValue,throttle,brake);
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Logic.instance.Save();			
			Application.Quit ();
		}
		
		
	}
	
	public int maxRotation=360;
	
	UIText text;
	UITextInstance tiStart;
	UITextInstance info;
	
	UIButton pauseBt;
}
