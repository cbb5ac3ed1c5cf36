/*
 * Walks the object straight to the destination given by SetZombie at speed units per second, then
 * destroys it on arrival.
 */
using UnityEngine;

public class WanderZombie : MonoBehaviour {
	public float speed = 1;
	
	private Transform destination;
	
	public void SetZombie(Transform destination){
		this.destination = destination;
		transform.LookAt(destination.position);
	}
	
	void Update(){
		// MoveTowards never overshoots, so the position eventually equals the destination exactly.
		transform.position = Vector3.MoveTowards(transform.position, destination.position, speed * Time.deltaTime);
		if(transform.position == destination.position){
			Destroy(gameObject);
		}
	}
}
