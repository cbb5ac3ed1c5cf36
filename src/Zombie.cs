/*
 * Chases the player along the ground and, once within attackDistance, deals damage every
 * attackInterval seconds. Shots and grenades go through Hurt. Hurt updates the health bar or, at
 * zero hp, counts a kill, plays deadClip and destroys the object after deadTime.
 */
using UnityEngine;

public class Zombie : MonoBehaviour {
	public ZombieAttribute attribute;
	
	public AnimationClip deadClip;
	public float deadTime = 3;
	
	private float fullHp;
	private float attackTimer;
	
	void Awake(){
		// The starting hp is the denominator for the health bar's fraction.
		fullHp = attribute.hp;
	}
	
	void Update(){
		if(attribute.hp <= 0)
			return;
		
		Vector3 target = Player.self.transform.position;
		// Using the zombie's own height keeps it from tilting or climbing toward the player.
		target.y = transform.position.y;
		
		if(Vector3.Distance(transform.position, target) > attribute.attackDistance){
			transform.LookAt(target);
			transform.position = Vector3.MoveTowards(transform.position, target, attribute.speed * Time.deltaTime);
			// Resetting while moving makes the first hit land a full interval after arrival.
			attackTimer = 0;
		}else{
			attackTimer += Time.deltaTime;
			if(attackTimer >= attribute.attackInterval){
				attackTimer = 0;
				Player.self.BeAttack(attribute.damage);
			}
		}
	}
	
	public void OnShoot(bool head){
		GunAttribute gun = GunControl.self.gunAttribute;
		Hurt(head ? gun.HeadAttack : gun.Damage);
	}
	
	public void OnGrenade(){
		Hurt(GrenadeControl.self.damage);
	}
	
	void Hurt(float damage){
		// hp never goes below 0. For example, 10 hp hit for 4 leaves 6, and the bar shows 0.6.
		attribute.hp = Mathf.Max(attribute.hp - damage, 0);
		if(attribute.hp > 0){
			BarManager.self.UpdateHp(transform, attribute.hp / fullHp);
			return;
		}
		
		Player.self.OnKill();
		BarManager.self.Remove(transform);
		if(animation){
			animation.Play(deadClip.name);
		}
		Destroy(gameObject, deadTime);
	}
}

[System.Serializable]
public class ZombieAttribute {
	public float hp = 10;
	public float speed = 1;
	public float damage = 1;
	public float attackInterval = 1;
	public float attackDistance = 1.5f;
}
