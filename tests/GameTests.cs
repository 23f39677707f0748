/*
 * Plays the game end to end through Player's typed commands and checks what it prints, the records
 * file and the engine's static state. The constructor sends the console into a buffer, resets the
 * static quit flag, time scale and sign-in, points PlayerPrefs at a fresh temporary file and loads
 * the title scene. Play runs a batch of commands and returns only that batch's output. StartRace
 * and Finish build on Play to reach a running race on track 1 and its end after three laps.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test plays a fresh game through the start's scenes and commands, with its own records file;
// the engine's state is static, so the tests of this one class run one after another.
public class GameTests : IDisposable
{
	StringWriter output=new StringWriter();
	/// <summary>
	/// GetTempFileName creates an empty file, so the first read finds no lines and every record
	/// reads 0 until it is set.
	/// </summary>
	string records=Path.GetTempFileName();
	/// <summary>
	/// Each checkpoint is currentCheckpoint+1 in turn, so the line then finds currentCheckpoint
	/// equal to the highest number, 3, and counts a lap. One lap runs 64 frames of 1/60 s (four
	/// triggers plus 60 waiting), about 1.07 s.
	/// </summary>
	static readonly string[] lap={"enter checkpoint1","enter checkpoint2","enter checkpoint3","wait 1","enter line"};
	
	public GameTests()
	{
		Console.SetOut(output);
		// These statics outlive a test, so a quit, a pause at time scale 0 or a sign-in would
		// otherwise carry into the next one.
		Application.quit=false;
		Time.timeScale=1;
		NerdGPG.Instance().signOut();
		NextRun();
	}
	
	public void Dispose()
	{
		File.Delete(records);
	}
	
	// A new run of the program, reading the records file.
	void NextRun()
	{
		// Setting path drops the cached records, so they are read again from the file. SetFloat
		// calls made before a Save live only in that cache.
		PlayerPrefs.path=records;
		Scenes.Begin();
	}
	
	// Plays the commands and gives what they printed.
	string Play(params string[] commands)
	{
		// Earlier results were already returned as strings, so Finish can join several batches
		// after the buffer is cleared.
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Player.Run(command);
		return output.ToString();
	}
	
	static int Count(string text, string part)
	{
		// Splitting on the part gives one piece more than its count. For example, "ads shown\nads
		// shown" splits into "", "\n" and "", which gives 2.
		return text.Split(part).Length-1;
	}
	
	// Track 1, started and across the line.
	void StartRace()
	{
		// The line counts as the first crossing because currentLap is still 0, so the race enters
		// lap 1.
		Play("tap start","tap 1","tap tap to start","enter line");
	}
	
	string Finish()
	{
		StartRace();
		return Play(lap)+Play(lap)+Play(lap)+Play("show");
	}
	
	static Vector3 Position(string name)
	{
		// Looks only in the loaded scene, so the scene that built the object must still be loaded.
		return Application.objects.Find(o=>o.name==name).transform.position;
	}
	
	[Fact]
	public void TitleSignsInShowsLeaderboardsAndQuits()
	{
		// 0.1 s rounds to 6 frames.
		Assert.Contains("\"title.png\"",Play("wait 0.1","show"));
		Assert.Equal(1,Count(Play("hold leaderboards","wait 1","release leaderboards"),"leaderboards:"));
		string signedIn=Play("hold gpluson.png","wait 0.1","release gpluson.png","show");
		Assert.Equal(1,Count(signedIn,"signed in"));
		Assert.Contains("\"logged in to Google Play Services\"",signedIn);
		Assert.Contains("\"gplusoff.png\"",signedIn);
		Assert.DoesNotContain("\"gpluson.png\"",signedIn);
		string signedOut=Play("hold gplusoff.png","wait 0.1","release gplusoff.png","show");
		Assert.Equal(1,Count(signedOut,"signed out"));
		Assert.Contains("\"logged off: ",signedOut);
		// The back key lasts one frame, because Input.EndFrame lets it go.
		Assert.Contains("quit",Play("escape"));
		Assert.True(Application.quit);
	}
	
	[Fact]
	public void TrackChoiceOpensTracksAndGoesBack()
	{
		PlayerPrefs.SetFloat("besttime3",65.437f);
		string choice=Play("tap start","show");
		// In the pattern, "." never matches a newline, so these are three lines in this order.
		Assert.Matches("ads hidden\n.*LevelChoice\nads shown",choice);
		Assert.Equal(2,Count(choice,"\"best time: --:--:--\""));
		Assert.Contains("\"best time: 01:05:43\"",choice);
		Assert.Contains("scene loaded: Title",Play("tap back"));
		Assert.Contains("scene loaded: Title",Play("tap start","escape"));
		Assert.Contains("scene loaded: Scene2",Play("tap start","tap 2"));
	}
	
	[Fact]
	public void ResetAsksFirstAndClearsEveryRecord()
	{
		PlayerPrefs.SetFloat("besttime3",65.437f);
		string asked=Play("tap start","tap reset","show");
		// Show prints each newline in a name as backslash-n, so the expected text escapes it.
		Assert.Contains("\"reset best times\\n\\nare you sure?\"",asked);
		Assert.DoesNotContain("\"1\"",asked);
		Assert.Contains("\"best time: 01:05:43\"",Play("tap no","show"));
		string cleared=Play("tap reset","tap yes","show");
		Assert.Contains("records saved",cleared);
		Assert.Equal(3,Count(cleared,"\"best time: --:--:--\""));
		Assert.Contains("besttime3=0",File.ReadAllText(records));
	}
	
	[Fact]
	public void ControlsReachTheCarOnceTheRaceStarts()
	{
		Assert.Contains("\"tap to start\"",Play("tap start","tap 1","show"));
		Play("enter line","wait 1");
		Assert.Equal(0,Logic.instance.timer);
		// The finger goes down above the wheel's centre at -90 degrees and moves to its right at 0
		// degrees, so turned becomes +90.
		Play("hold gasPedal1.png","hold brakePedal1.png","hold wheel.png 0 -30","move wheel.png 30 0");
		Assert.Equal(new Vector3(0.5f,1,1),Position("steering"));
		Assert.Contains("lap: 1/3\\ntime: 00:00:0",Play("show"));
	}
	
	[Fact]
	public void GearReversesAndTheWheelStaysWithinHalfItsRotation()
	{
		Play("tap start","tap 1","tap gearUp.png","hold gasPedal1.png");
		Assert.Equal(-1,Position("steering").y);
		// Four quarter turns add 90 each, so turned reaches 360 and wheelValue is clamped to half
		// of maxRotation.
		Play("hold wheel.png 0 -30","move wheel.png 30 0","move wheel.png 0 30","move wheel.png -30 0","move wheel.png 0 -30");
		Assert.Equal(1,Position("steering").x);
		// Ending the touch clears highlighted, so update sets wheelValue back to 0.
		Play("release wheel.png","tap gearUp.png");
		Assert.Equal(new Vector3(0,1,0),Position("steering"));
	}
	
	[Fact]
	public void LapsInOrderMakeTheRaceAndItsRecord()
	{
		StartRace();
		// Checkpoint2 is out of order, and so is checkpoint3 after checkpoint1. Both line
		// crossings find currentCheckpoint below 3 with currentLap at 1, so no lap is counted.
		Play("wait 1","enter checkpoint2","enter line","enter checkpoint1","enter checkpoint3","enter line");
		Assert.Equal(1,Logic.instance.lap);
		Play(lap);
		Assert.Equal(2,Logic.instance.lap);
		// Between the two counted crossings run 65 frames plus one lap of 64, that is 129 frames,
		// about 2.15 s.
		Assert.InRange(Logic.instance.lastLap,2,2.2f);
		Play(lap);
		// The third lap is a plain lap of 64 frames, about 1.07 s.
		Assert.InRange(Logic.instance.bestLap,1,1.2f);
		Play("hold gasPedal1.png");
		Play(lap);
		float timer=Logic.instance.timer;
		Play("wait 1");
		Assert.True(Logic.instance.finished);
		Assert.Equal(timer,Logic.instance.timer);
		Assert.Equal(new Vector3(0,0,1),Position("steering"));
		Assert.Equal(timer,PlayerPrefs.GetFloat("besttime2"));
		Assert.Equal(0,PlayerPrefs.GetFloat("besttime3"));
	}
	
	[Fact]
	public void SlowerFinishKeepsTheRecord()
	{
		PlayerPrefs.SetFloat("besttime2",1);
		Assert.Contains("\"race finished\\n00:03:",Finish());
		Assert.False(Logic.instance.record);
		Assert.Equal(1,PlayerPrefs.GetFloat("besttime2"));
	}
	
	[Fact]
	public void FinishMenuComesOnceAndRestarts()
	{
		string finished=Finish()+Play("wait 1");
		Assert.Equal(1,Count(finished,"popup shown"));
		Assert.Equal(1,Count(finished,"ads shown"));
		Assert.Contains("\"congratulations!\\n new record!\\n00:03:",finished);
		Assert.Contains("\"choose a track\"",finished);
		Assert.Contains("scene loaded: Scene1",Play("tap restart"));
	}
	
	[Fact]
	public void LeaderboardsOnlyWhenSignedIn()
	{
		Assert.DoesNotContain("score reported",Finish());
		Assert.DoesNotContain("leaderboards:",Play("tap leaderboards"));
		Play("tap choose a track","tap back","tap gpluson.png");
		string reported=Finish();
		// The expected score is the timer in whole milliseconds.
		Assert.Contains("score reported: "+(int)(Logic.instance.timer*1000)+" to LEADERBOARD_ID_SCENE1",reported);
		Assert.Contains("leaderboards:",Play("tap leaderboards"));
	}
	
	[Fact]
	public void PauseFreezesOnlyARunningRace()
	{
		Play("tap start","tap 1","tap ic_pause.png");
		Assert.Equal(1,Time.timeScale);
		string paused=Play("tap ic_pause.png","show");
		Assert.Equal(0,Time.timeScale);
		Assert.Contains("ads shown",paused);
		Assert.Contains("\"restart\"",paused);
		Assert.Contains("ads hidden",Play("tap back"));
		Assert.Equal(1,Time.timeScale);
		Assert.Contains("scene loaded: Scene1",Play("tap ic_pause.png","tap restart"));
		Assert.Contains("scene loaded: LevelChoice",Play("tap tap to start","tap ic_pause.png","tap choose a track"));
		Finish();
		Play("tap ic_pause.png");
		Assert.Equal(1,Time.timeScale);
	}
	
	[Fact]
	public void OutOfTrackFreezesTheRace()
	{
		StartRace();
		string shown=Play("enter outOfTrack","show");
		Assert.Equal(0,Time.timeScale);
		Assert.Contains("\"out of track\"",shown);
		Assert.Contains("\"restart\"",shown);
		Assert.Contains("popup shown\nads shown",shown);
	}
	
	[Fact]
	public void RecordsAreSavedOnEscapeForTheNextRun()
	{
		Finish();
		string left=HelperTools.timeString2(Logic.instance.timer);
		// Save prints before Quit, so the records reach the file before the run ends.
		Assert.Contains("records saved\nquit",Play("escape"));
		// Changing path makes the next run read the file that Save just wrote.
		NextRun();
		Assert.Contains("\"best time: "+left+"\"",Play("tap start","show"));
	}
	
	[Fact]
	public void CameraFollowsBehindTheCarAndLowersInTheTunnel()
	{
		StartRace();
		Play("wait 3");
		Transform camera=Application.objects.Find(o=>o.name=="camera").transform;
		Assert.InRange(camera.position.x,-15.1f,-14.9f);
		Assert.InRange(camera.position.y,4.9f,5.1f);
		Assert.InRange(camera.eulerAngles.x,18.3f,18.5f);
		Assert.InRange(camera.eulerAngles.y,89.9f,90.1f);
		Play("enter tunnel","wait 3");
		Assert.InRange(camera.position.y,0.9f,1.1f);
		Play("exit tunnel","wait 3");
		Assert.InRange(camera.position.y,4.9f,5.1f);
		// The restart reloads Scene1 while the car is inside the tunnel, and the new scene's
		// camera is expected back at normal height.
		Play("enter tunnel","tap ic_pause.png","tap restart","tap tap to start","wait 3");
		Assert.InRange(Position("camera").y,4.9f,5.1f);
	}
	
	[Fact]
	public void TimeTexts()
	{
		Assert.Equal("02:05",HelperTools.timeString(125.7f));
		Assert.Equal("--:--:--",HelperTools.timeString2(0));
		// 65.437 s shows as minutes, seconds and hundredths.
		Assert.Equal("01:05:43",HelperTools.timeString2(65.437f));
		Assert.Equal("5",HelperTools.timeString3(5.5f));
		Assert.Equal("go",HelperTools.timeString3(0.5f));
	}
}
