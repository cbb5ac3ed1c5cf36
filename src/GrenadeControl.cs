/*
 * Aims a grenade along the camera's forward, landing at the first raycast hit or, with nothing
 * hit, distance units ahead. After fuse seconds, it sends OnGrenade to every Zombie whose root is
 * within radius of that point.
 */
using UnityEngine;
using System.Collections;

public class GrenadeControl : MonoBehaviour {
	public static GrenadeControl self;
	
	public float damage = 10;
	public float radius = 5;
	public float fuse = 1;
	public float distance = 10;
	
	void Awake(){
		self = this;
	}
	
	public void UseGrenade(){
		Transform cam = Camera.main.transform;
		Vector3 point = cam.position + cam.forward * distance;
		RaycastHit hit;
		if(Physics.Raycast(cam.position, cam.forward, out hit)){
			point = hit.point;
		}
		StartCoroutine(Explode(point));
	}
	
	IEnumerator Explode(Vector3 point){
		// WaitForSeconds uses scaled time, so the fuse stretches in bullet time and stops while
		// paused.
		yield return new WaitForSeconds(fuse);
		foreach(Zombie zombie in FindObjectsOfType(typeof(Zombie))){
			if(Vector3.Distance(zombie.transform.position, point) <= radius){
				// One part per zombie, so each takes the damage once.
				zombie.GetComponentInChildren<ZombieBody>().SendMessage("OnGrenade");
			}
		}
	}
}
