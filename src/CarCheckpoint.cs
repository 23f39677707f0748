using UnityEngine;

/// <summary>
/// A trigger volume on the track with its number in the lap; 0 is the start/finish line. Logic reads
/// the lap and the last checkpoint passed from the statics.
/// </summary>
public class CarCheckpoint : MonoBehaviour {
	
	public static int currentCheckpoint=0;
	public static int currentLap=0;
	// The highest number on the track, to be passed before the line makes a lap.
	static int lastCheckpoint=0;
	
	public int number;
	
	void Awake()
	{
		// Every race scene starts before the line.
		currentCheckpoint=0;
		currentLap=0;
		lastCheckpoint=0;
	}
	
	void Start () {
		if (number>lastCheckpoint)
			lastCheckpoint=number;
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player"))
		{
			// Checkpoints count only in order.
			if (number==currentCheckpoint+1)
				currentCheckpoint=number;
			else if ((number==0)&&((currentLap==0)||(currentCheckpoint==lastCheckpoint)))
			{
				currentLap++;
				currentCheckpoint=0;
			}
		}
	}
}
