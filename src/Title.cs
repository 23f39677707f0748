/*
 * Title screen with a logo, start and leaderboard buttons, and Google Play sign-in and sign-out
 * buttons. Every frame, Update checks the sign-in state, rewrites the status line, and swaps which
 * sign button is on screen by moving the other far above the top. Clearing highlighted after a
 * press stops the action from repeating while the finger stays down. Start hides the ads and loads
 * LevelChoice; Escape quits.
 */
using UnityEngine;

public class Title : MonoBehaviour {
	
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	
	TextButton start;
	TextButton leaderboards;
	
	UIText text;
	UIText textRoboto;
	
	UIButton logo;
	
	UIButton signInBt;
	UIButton signOutBt;
	
	
	void Start () {
		
		
		logo=UIButton.create(buttonToolkit,"title.png","title.png",0,0);
		logo.pixelsFromCenter(-100,0);
		
		
		text=new UIText(textToolkit,"f1","f1.png");
		
		start=new TextButton(buttonToolkit,text.addTextInstance("start",0,0),0,0);
		start.button.pixelsFromCenter(20,0);
		
		leaderboards=new TextButton(buttonToolkit,text.addTextInstance("leaderboards",0,0),0,0);
		leaderboards.button.pixelsFromCenter(80,0);
		
		
		
		
		// The ad unit is set before the first ShowAds call.
		AdmobController.instance.SetID("ADMOB_AD_UNIT_ID");
		AdmobController.instance.ShowAds();
		
		textRoboto=new UIText(textToolkit,"f3","f3.png");
		tiStatus=textRoboto.addTextInstance(" ",0,0);
		tiStatus.pixelsFromBottomLeft(0,0);
		
		signInBt=UIButton.create(buttonToolkit,"gpluson.png","gpluson.png",0,0);
		signInBt.pixelsFromBottomLeft(16,0);
		
		signOutBt=UIButton.create(buttonToolkit,"gplusoff.png","gplusoff.png",0,0);
		// This starts far off-screen; Update places the correct sign button on the first frame.
		signOutBt.pixelsFromBottomLeft(16,-2000);
		
		appnextAndroid.init("APPNEXT_PLACEMENT_ID");
	}
	
	UITextInstance tiStatus;
	
	void Update () {
		
		
		if (NerdGPG.Instance().isSignedIn())
		{
			tiStatus.text="logged in to Google Play Services";
			signInBt.pixelsFromTop(-1000);
			signOutBt.pixelsFromBottomLeft(16,0);
		}
		else
		{
			tiStatus.text="logged off: log in to access Google Play Leaderboards";
			signOutBt.pixelsFromTop(-1000);
			signInBt.pixelsFromBottomLeft(16,0);
		}
		
		if (signInBt.highlighted)
		{
			signInBt.highlighted=false;
			MyGPG.instance.Login();
		}
		
		if (signOutBt.highlighted)
		{
			signOutBt.highlighted=false;
			NerdGPG.Instance().signOut();	
		}
		
		if (start.button.highlighted)
		{
			AdmobController.instance.HideAds();
			Application.LoadLevel("LevelChoice");
		}
		
		if (leaderboards.button.highlighted)
		{
			leaderboards.button.highlighted=false;
			Social.ShowLeaderboardUI();
		}
		
		if (Input.GetKeyDown (KeyCode.Escape))
            Application.Quit();
		
	}
	
}
