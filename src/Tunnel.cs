/*
 * Trigger volume that lowers the chase camera while an object tagged Player is inside. It sets
 * PlayerCamera.lower on entry and clears it on exit.
 */
using UnityEngine;

public class Tunnel : MonoBehaviour {

	public Transform playerTransform;
	public static Tunnel instance=null;
	public bool inside;
	
	void Awake()
	{
		instance=null;
	}
	
	void Start () {
		instance=this;
		inside=false;
	}
	
	void Update () {
		
	}
	
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player"))
		{
			PlayerCamera.lower=true;			 
		}
    }
	
	void OnTriggerExit(Collider other) {
		if (other.CompareTag("Player"))
		{
			PlayerCamera.lower=false;
		}
	}
}
