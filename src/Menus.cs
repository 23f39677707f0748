/*
 * In-race menus singleton. Start creates every button and message and parks it above the screen
 * with a negative top offset; the show methods bring the chosen items into view by their top pixel
 * offsets. Pause freezes time, and back resumes it and parks everything again. Restart reloads the
 * current level, and choose a track loads LevelChoice. GUI2 calls finishMenuShow every frame after
 * the finish, so finishShown lets its body run only once.
 */
using UnityEngine;

public class Menus : MonoBehaviour
{
	public static Menus instance=null;
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	
	UIText text;
	UIText text2;
	
	void Awake ()
	{
		instance=null;
	}
	
	private bool finishShown;
	
	void Start ()
	{
		instance=this;
		text=new UIText(textToolkit,"f1","f1.png");
		text2=new UIText(textToolkit,"f2","f2.png");
		pauseBack=new TextButton(buttonToolkit,text.addTextInstance("back",0,0),0,0);
		
		// Parked above the top edge until a show method moves it into view.
		pauseBack.button.positionFromTop(-100);
		
		pauseRestart=new TextButton(buttonToolkit,text.addTextInstance("restart",0,0),0,0);
		pauseRestart.button.positionFromTop(-100);
		
		gotoLevels=new TextButton(buttonToolkit,text.addTextInstance("choose a track",0,0),0,0);
		gotoLevels.button.positionFromTop(-100);
		
		leaderboards=new TextButton(buttonToolkit,text.addTextInstance("leaderboards",0,0),0,0);
		leaderboards.button.positionFromTop(-100);
		
		tiOut=text2.addTextInstance("out of track",0,0);
		tiOut.positionFromTop(-100);
		
		tiFinish=text2.addTextInstance("",0,0);
		tiFinish.positionFromTop(-100);
		
		tiFinish.alignMode=UITextAlignMode.Center;
		
		
		AdmobController.instance.HideAds();
		
		finishShown=false;
	}
	
	void Update()
	{
		if (pauseBack.button.highlighted)
		{
			Time.timeScale=1;
			hideAll();
			finishShown=false;
		}
		
		if (pauseRestart.button.highlighted)
		{
			finishShown=false;	
			Application.LoadLevel(Application.loadedLevel);
		}
		
		if (gotoLevels.button.highlighted)
		{
			finishShown=false;	
			Application.LoadLevel("LevelChoice");
		}
		
		// This responds only when signed in. Clearing highlighted stops the leaderboard from
		// reopening on every frame.
		if (leaderboards.button.highlighted)
		if (Social.localUser.authenticated)
		{
			leaderboards.button.highlighted=false;
			Social.ShowLeaderboardUI();
		}
	}
	
	public void pauseMenuShow()
	{
		// A paused or finished race ignores further pause requests.
		if (Time.timeScale>0)
		if (!Logic.instance.finished)
		{
			Time.timeScale=0;
			pauseBack.button.pixelsFromTop(100);	
			pauseRestart.button.pixelsFromTop(200);
			gotoLevels.button.pixelsFromTop(300);
			
			AdmobController.instance.ShowAds();
		}
	}
	
	public void finishMenuShow()
	{
		if (!finishShown)
		{
			appnextAndroid.showPopup();
			if (Logic.instance.record)
				tiFinish.text="congratulations!\n new record!\n"+HelperTools.timeString2(Logic.instance.timer);
			else
				tiFinish.text="race finished\n"+HelperTools.timeString2(Logic.instance.timer);
			
			// The finish layout has no back button, so the race cannot be resumed from here.
			tiFinish.pixelsFromTop(60);
			gotoLevels.button.pixelsFromTop(130);
			pauseRestart.button.pixelsFromTop(200);
			
			leaderboards.button.pixelsFromTop(270);
			
			AdmobController.instance.ShowAds();
		}
		finishShown=true;
	}
	
	/// <summary>
	/// Freezes time and offers only restart beside the out-of-track message; there is no back
	/// button or finished check.
	/// </summary>
	public void boundsMenuShow()
	{
		appnextAndroid.showPopup();
		Time.timeScale=0;
		tiOut.pixelsFromTop(100);
		pauseRestart.button.pixelsFromTop(200);
		
		AdmobController.instance.ShowAds();
	}
	
	/// <summary>
	/// Parks every menu item again and hides the ads.
	/// </summary>
	void hideAll()
	{
		pauseBack.button.positionFromTop(-100);
		pauseRestart.button.positionFromTop(-100);
		gotoLevels.button.positionFromTop(-100);
		tiOut.positionFromTop(-100);
		tiFinish.positionFromTop(-100);
		
		leaderboards.button.positionFromTop(-100);
		
		AdmobController.instance.HideAds();
		
		finishShown=false;
	}
	
	TextButton pauseBack;
	TextButton pauseRestart;
	TextButton gotoLevels;
	
	TextButton leaderboards;
	
	UITextInstance tiOut;
	UITextInstance tiFinish;
}
