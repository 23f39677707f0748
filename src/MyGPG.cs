using UnityEngine;

/// <summary>
/// Google Play sign-in for the title screen.
/// </summary>
public class MyGPG : MonoBehaviour {
	
	public static MyGPG instance=null;
	
	void Awake ()
	{
		instance=null;
	}
	
	void Start ()
	{
		instance=this;
	}
	
	public void Login()
	{
		NerdGPG.Instance().signIn();
	}
}
