/*
 * Formats a time in seconds as text: minutes and seconds, the same with hundredths, or a countdown
 * that shows whole seconds or "go". Each method takes minutes with Floor and then subtracts whole
 * minutes from the truncated seconds.
 */
using UnityEngine;

public static class HelperTools
{

	public static string timeString(float timer)
	{
		int timerMinutes=(int)Mathf.Floor(timer/60);
		// Example: 125.9 gives 2 minutes and 125-120 = 5 seconds, which formats as "02:05".
		int timerSeconds=(int)timer-(60*timerMinutes);
		
		string timeMinutes=timerMinutes.ToString();
		string timeSeconds=timerSeconds.ToString();
		
		if (timerMinutes<10)
			timeMinutes="0"+timeMinutes;
		if (timerSeconds<10)
			timeSeconds="0"+timeSeconds;
	
		return timeMinutes+":"+timeSeconds;
	}

	public static string timeString2(float timer)
	{
		// A zero time means nothing is recorded yet, so dashes are shown.
		if (timer==0)
			return "--:--:--";
		int timerMinutes=(int)Mathf.Floor(timer/60);
		int timerSeconds=(int)timer-(60*timerMinutes);
		// Hundredths of a second: 65.437 gives "01:05:43".
		int timerHundredths=(int)((timer-(timerMinutes*60+timerSeconds))*100);
		
		string timeMinutes=timerMinutes.ToString();
		string timeSeconds=timerSeconds.ToString();
		string timeHundredths=timerHundredths.ToString();
		
		if (timerMinutes<10)
			timeMinutes="0"+timeMinutes;
		if (timerSeconds<10)
			timeSeconds="0"+timeSeconds;
		if (timerHundredths<10)
			timeHundredths="0"+timerHundredths;
		
		return timeMinutes+":"+timeSeconds+":"+timeHundredths;
	}
	
	public static string timeString3(float timer)
	{
		int timerMinutes=(int)Mathf.Floor(timer/60);
		int timerSeconds=(int)timer-(60*timerMinutes);
		
		string timeSeconds=timerSeconds.ToString();
		
		// Any value under one second, such as 0.7, truncates to 0 and shows "go".
		if (timerSeconds==0)
			return "go";
		else
			return timeSeconds;
	}
}
