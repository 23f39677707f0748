// Stand-ins for the ad (AdMob, appnext) and sign-in (Google Play Games, NerdGPG) plug-ins. These
// services are not rebuilt: each prints what it is asked, and signing in succeeds at once, as no
// Google service is reachable here.
using System;

// One for the whole run.
public class AdmobController
{
	public static AdmobController instance=new AdmobController();
	public bool showing;
	
	public void SetID(string id) { Console.WriteLine("ad unit: "+id); }
	
	public void ShowAds()
	{
		showing=true;
		Console.WriteLine("ads shown");
	}
	
	public void HideAds()
	{
		showing=false;
		Console.WriteLine("ads hidden");
	}
}

public static class appnextAndroid
{
	public static void init(string placementId) { Console.WriteLine("popup set up: "+placementId); }
	public static void showPopup() { Console.WriteLine("popup shown"); }
}

public class NerdGPG
{
	static NerdGPG instance=new NerdGPG();
	bool signedIn;
	
	public static NerdGPG Instance() { return instance; }
	
	public void signIn()
	{
		signedIn=true;
		Console.WriteLine("signed in");
	}
	
	public void signOut()
	{
		signedIn=false;
		Console.WriteLine("signed out");
	}
	
	public bool isSignedIn() { return signedIn; }
}
