using UnityEngine;

/// <summary>
/// Shows the out-of-track menu when the player's car enters the trigger volume.
/// </summary>
public class OutOfTrack : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player"))
		{
			Menus.instance.boundsMenuShow();
		}
	}
}
