/*
 * Moves the emitter to a hit point and emits count particles there.
 */
using UnityEngine;

public class ZombieBlood : MonoBehaviour {
	public ParticleEmitter emitter;
	public int count = 10;
	
	public void OnHit(Vector3 point){
		transform.position = point;
		emitter.Emit(count);
	}
}
