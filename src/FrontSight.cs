using UnityEngine;

public class FrontSight : MonoBehaviour {
	public static FrontSight self;
	
	public Vector3 lastShootPosition;
	
	void Awake(){
		self = this;
	}
	
	// The crosshair is at the screen's centre, so a shot follows the camera's forward.
	public void Shoot(){
		Transform cam = Camera.main.transform;
		RaycastHit hit;
		if(Physics.Raycast(cam.position, cam.forward, out hit) && hit.collider.GetComponent<ZombieBody>() != null){
			lastShootPosition = hit.point;
			hit.collider.SendMessage("OnShoot");
		}else{
			Player.self.OnMiss();
		}
	}
}
