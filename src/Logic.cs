/*
 * Race timekeeper singleton. Each frame it copies the lap count from CarCheckpoint and advances
 * the total and lap timers once lap 1 starts. At each lap change it stores the split and the best
 * lap. On reaching lap maxLaps+1 it marks the race finished, decides whether this is a record,
 * reports milliseconds to the leaderboard when signed in, and writes best lap and time under keys
 * suffixed with the level index. Awake clears instance and Start sets it, so other scripts must
 * not read it during Awake.
 */
using UnityEngine;

public class Logic : MonoBehaviour
{
	public static Logic instance = null;
	
	void Awake ()
	{
		instance=null;
	}
	
	void Start ()
	{
		record=false;
		
		lv=Application.loadedLevel.ToString();
		
		instance=this;
		timer=0;
		lapTimer=0;
		bestLap=PlayerPrefs.GetFloat("bestlap"+lv);
		bestTime=PlayerPrefs.GetFloat("besttime"+lv);
		finished=false;
	}
	
	public int maxLaps;
	public float timer;
	public float lapTimer;
	public int prevLap;
	public float lastLap;
	public float bestLap;
	public int chkp;
	public int lap;
	public bool finished;
	public float bestTime;
	public bool record;
	
	string lv;
	
	void Update()
	{
		chkp=CarCheckpoint.currentCheckpoint;
		lap=CarCheckpoint.currentLap;
		
		if ((lap>0) && (!finished))
		{
			timer+=Time.deltaTime;
			lapTimer+=Time.deltaTime;
		}
		
		// Example: at the change to lap 3 with lapTimer 42.3, lastLap becomes 42.3 and replaces
		// bestLap if that was 0 or larger.
		if (prevLap!=lap)
			if (lap>1)
		{
				
			
			lastLap=lapTimer;
			lapTimer=0;
			if (bestLap==0)
				bestLap=lastLap;
			else
			if (lastLap!=0)
			if (lastLap<bestLap)
				bestLap=lastLap;
		}
		
		// The finished check makes this block run once per race.
		if ((lap==maxLaps+1)&&(!finished))
		{
			finished=true;
			if (bestTime==0)//first time finish
			{
				bestTime=timer;
				record=true;
			}
			else
			{	
			if (bestTime>timer)
				{
				bestTime=timer;
				record=true;
				}
				else
				{
				record=false;
				}
			}
			
			// Example: 83.25 seconds becomes 83250.
			milis=(int)(timer*1000);
			if (Social.localUser.authenticated)
			{
				string code="0";
				if (Application.loadedLevelName=="Scene1")
					code="LEADERBOARD_ID_SCENE1";
				if (Application.loadedLevelName=="Scene2")
					code="LEADERBOARD_ID_SCENE2";
				if (Application.loadedLevelName=="Scene3")
					code="LEADERBOARD_ID_SCENE3";
				Social.ReportScore(milis, code, null);

			}
			
			PlayerPrefs.SetFloat("bestlap"+lv,bestLap);
			PlayerPrefs.SetFloat("besttime"+lv,bestTime);
		}
		
		prevLap=lap;
	}
	
	public int milis;
	
	/// <summary>
	/// Update only sets the values; Save also writes them to disk.
	/// </summary>
	public void Save()
	{
		PlayerPrefs.SetFloat("bestlap"+lv,bestLap);
		PlayerPrefs.SetFloat("besttime"+lv,bestTime);
		PlayerPrefs.Save();
	}
	
}
