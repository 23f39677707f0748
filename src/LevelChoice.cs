/*
 * Track selection screen with three level buttons, each labelled with its stored best time, plus
 * back, reset and a yes/no confirmation. Best times come from PlayerPrefs keys ending in 2, 3 and
 * 4, which is the suffix Logic builds from the loaded level index. Widgets are never hidden;
 * showYesNo and hideYesNo instead move them between on-screen spots and offsets above the top
 * edge. Confirming a reset zeroes all six lap and time keys, saves them, and rewrites the labels.
 */
using UnityEngine;

public class LevelChoice : MonoBehaviour {
	
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	
	UIButton b1;
	UIButton b2;
	UIButton b3;
	UIButton b4;
	UIButton b5;
	
	TextButton tb1;
	TextButton tb2;
	TextButton tb3;
	TextButton back;
	TextButton reset;
	
	TextButton r_yes;
	TextButton r_no;
	
	UITextInstance r_text;
	
	UIText text;
	UIText text2;
	
	string besttime1;
	string besttime2;
	string besttime3;
	
	void Start () {
		// A missing key reads as 0, which timeString2 shows as "--:--:--".
		besttime1=HelperTools.timeString2(PlayerPrefs.GetFloat("besttime2"));
		besttime2=HelperTools.timeString2(PlayerPrefs.GetFloat("besttime3"));
		besttime3=HelperTools.timeString2(PlayerPrefs.GetFloat("besttime4"));
		
		text=new UIText(textToolkit,"f1","f1.png");
		text2=new UIText(textToolkit,"f2","f2.png");
		
		tb1=new TextButton(buttonToolkit,text.addTextInstance("1",0,0),0,0,"levelBt1.png","levelBt2.png");	
		tb1.button.pixelsFromCenter(-110,0);	
		// Each label is parented to its button, so moving the button in showYesNo or hideYesNo
		// carries the label along.
		ti1=text2.addTextInstance("best time: "+besttime1,0,0);
		ti1.alignMode=UITextAlignMode.Center;
		ti1.parentUIObject=tb1.button;
		ti1.pixelsFromCenter(50,0);
		
		tb2=new TextButton(buttonToolkit,text.addTextInstance("2",0,0),0,0,"levelBt1.png","levelBt2.png");
		tb2.button.pixelsFromCenter(0,0);
		ti2=text2.addTextInstance("best time: "+besttime2,0,0);
		ti2.alignMode=UITextAlignMode.Center;
		ti2.parentUIObject=tb2.button;
		ti2.pixelsFromCenter(50,0);
		
		tb3=new TextButton(buttonToolkit,text.addTextInstance("3",0,0),0,0,"levelBt1.png","levelBt2.png");
		tb3.button.pixelsFromCenter(110,0);
		ti3=text2.addTextInstance("best time: "+besttime3,0,0);
		ti3.alignMode=UITextAlignMode.Center;
		ti3.parentUIObject=tb3.button;
		ti3.pixelsFromCenter(50,0);			
		
		// The four-argument TextButton does not use x and y, so the position is set on the next
		// line.
		back=new TextButton(buttonToolkit,text.addTextInstance("back",0,0),0,100);
		back.button.pixelsFromTopLeft(0,0);
		reset=new TextButton(buttonToolkit,text.addTextInstance("reset",0,0),0,100);
		reset.button.pixelsFromTopRight(0,0);
		
		r_yes=new TextButton(buttonToolkit,text.addTextInstance("yes",0,0),0,100);
		// A negative top offset keeps the confirmation off-screen until showYesNo is called.
		r_yes.button.pixelsFromTop(-200);
		
		r_no=new TextButton(buttonToolkit,text.addTextInstance("no",0,0),0,100);
		r_no.button.pixelsFromTop(-200);
		
		r_text=text2.addTextInstance("reset best times\n\nare you sure?",0,0);
		r_text.pixelsFromTop(-200);
		r_text.alignMode=UITextAlignMode.Center;
		
		
		AdmobController.instance.ShowAds();
		
	}
	
	UITextInstance ti1;
	UITextInstance ti2;
	UITextInstance ti3;
	
	void Update () {
		
		if (tb1.button.highlighted)
			{
			Application.LoadLevel("Scene1");
			}
		if (tb2.button.highlighted)
			{
			Application.LoadLevel("Scene2");
			}
		if (tb3.button.highlighted)
			{
			Application.LoadLevel("Scene3");
			}
		
		if (back.button.highlighted)
		{
			Application.LoadLevel("Title");
		}
		
		// The Escape key leaves the same way the back button does.
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel("Title");
		
		if (reset.button.highlighted)
		{
			showYesNo();
			
		}
		
		if (r_no.button.highlighted)
		{
			hideYesNo();
		}
		
		// The dialog is put away first, and then all six stored records are cleared.
		if (r_yes.button.highlighted)
		{
			hideYesNo();
			PlayerPrefs.SetFloat("bestlap2",0);
			PlayerPrefs.SetFloat("bestlap3",0);
			PlayerPrefs.SetFloat("bestlap4",0);
			PlayerPrefs.SetFloat("besttime2",0);
			PlayerPrefs.SetFloat("besttime3",0);
			PlayerPrefs.SetFloat("besttime4",0);
			
			PlayerPrefs.Save();
			
			// The stored values are read again, so the labels now show the dashes for zero.
			besttime1=HelperTools.timeString2(PlayerPrefs.GetFloat("besttime2"));
			besttime2=HelperTools.timeString2(PlayerPrefs.GetFloat("besttime3"));
			besttime3=HelperTools.timeString2(PlayerPrefs.GetFloat("besttime4"));
			
			ti1.text="best time: "+besttime1;
			ti2.text="best time: "+besttime2;
			ti3.text="best time: "+besttime3;
		}
		
	}
	
	/// <summary>
	/// Restores the default layout: the menu and level buttons return, and the dialog is parked 100
	/// pixels above the top.
	/// </summary>
	void hideYesNo()
	{
		reset.button.pixelsFromTopRight(0,0);
		back.button.pixelsFromTopLeft(0,0);
		
		r_yes.button.pixelsFromTop(-100);
		r_no.button.pixelsFromTop(-100);
		r_text.pixelsFromTop(-100);
		
		
		tb1.button.pixelsFromCenter(-110,0);
		tb2.button.pixelsFromCenter(0,0);
		tb3.button.pixelsFromCenter( 110,0);
	}
	
	/// <summary>
	/// Moves back, reset and the level buttons above the screen and brings the dialog to the
	/// centre, leaving only yes or no to press.
	/// </summary>
	void showYesNo()
	{
		reset.button.pixelsFromTop(-100);
		back.button.pixelsFromTop(-100);
		
		r_yes.button.pixelsFromCenter(50,-100);
		r_no.button.pixelsFromCenter(50,100);
		r_text.pixelsFromCenter(-50,0);
		
		tb1.button.pixelsFromTop(-200);
		tb2.button.pixelsFromTop(-200);
		tb3.button.pixelsFromTop(-200);
	}
}
