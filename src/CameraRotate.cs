/*
 * Each frame turns the camera with the on-screen joystick and fires the gun while the fire button
 * is held. A shot spends one loaded bullet, flashes the muzzle, raycasts through FrontSight and
 * raises shootEvent. With the magazine empty but spare bullets left, the same press reloads
 * instead. Once DeadAnimation runs, both turning and firing stop.
 */
using UnityEngine;
using System;

public class CameraRotate : MonoBehaviour {
	public static CameraRotate self;
	public static event Action shootEvent;
	
	public float sensitive;
	
	private bool dead;
	private float pitch;
	private float yaw;
	
	void Awake(){
		self = this;
		sensitive = Data.Self.MoveSensitive;
		pitch = transform.localEulerAngles.x;
		// localEulerAngles gives 0..360, so a downward tilt of 350 becomes -10 here and fits the
		// ±80 clamp.
		if(pitch > 180)
			pitch -= 360;
		yaw = transform.localEulerAngles.y;
	}
	
	void Update(){
		if(dead)
			return;
		
		// Joystick keeps its last offset after release, so it turns only while pressed.
		if(Joystick.self.mPressed){
			Vector2 offset = Joystick.self.offset * sensitive * Time.deltaTime;
			// The view never looks past straight up or down.
			pitch = Mathf.Clamp(pitch - offset.y, -80, 80);
			yaw += offset.x;
			transform.localEulerAngles = new Vector3(pitch, yaw, 0);
		}
		
		GunControl gun = GunControl.self;
		// A new shot waits until the gun's single-shot clip has finished playing.
		if(FireButton.self.Pressed && gun.canShoot() && !gun.ani.IsPlaying(gun.single.name)){
			if(GameControl.self.currentBullets > 0){
				GameControl.self.currentBullets--;
				Muzzle.self.OnShoot();
				FrontSight.self.Shoot();
				if(shootEvent != null)
					shootEvent();
			}else if(GameControl.self.remainBullets > 0){
				gun.Reload();
			}
		}
	}
	
	public void DeadAnimation(AnimationClip clip){
		// Setting dead makes Update return at once, so the death clip is not fought by joystick
		// turning.
		dead = true;
		animation.AddClip(clip, clip.name);
		animation.Play(clip.name);
	}
}
