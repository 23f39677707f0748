/*
 * Chase camera that each frame eases its yaw and height toward the target's values. It then places
 * itself distance units behind the target along the eased yaw and looks at the target. The static
 * lower flag, which Tunnel sets, drops the wanted height to one unit above the target.
 */
using UnityEngine;

[AddComponentMenu("Camera/3RDPerson Camera")]
public class PlayerCamera : MonoBehaviour {
	
	
	public Transform  target;
	public static bool lower=false;
	
	public float distance = 15.0f;
	public float height = 5.0f;
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;
	
	void Awake () {
		// A new scene starts with the camera up, even if the last one ended inside a tunnel.
		lower=false;
	}
	
	void Start () {
		
	}
	
	void Update () {
		if (target)
		{
			var wantedRotationAngle=target.eulerAngles.y;
			var wantedHeight=target.position.y+height;
			if (lower)
				wantedHeight=target.position.y+1;
			
			var currentRotationAngle=transform.eulerAngles.y;
			var currentHeight=transform.position.y;
			
			// Damping times deltaTime is the blend fraction: at 3 and 60 fps, the camera covers 5
			// percent of the remaining gap each frame.
			currentRotationAngle=Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,rotationDamping*Time.deltaTime);
			currentHeight=Mathf.Lerp(currentHeight,wantedHeight,heightDamping*Time.deltaTime);
			
			var currentRotation=Quaternion.Euler(0,currentRotationAngle,0);
			
			var position=target.position;
			// The eased rotation turns forward into the target's heading, and subtracting it puts
			// the camera behind.
			position-=currentRotation*Vector3.forward*distance;
			position.y=currentHeight;
				
			transform.position=position;
			
			transform.LookAt(target);
		}
		
	}
}
