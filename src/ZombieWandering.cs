/*
 * Spawns a random wandering zombie every interval seconds at a random entry, sends it to a random
 * destination, and parents it under this object.
 */
using UnityEngine;

public class ZombieWandering : MonoBehaviour
{
	public Transform[] entrys;
	public Transform[] destinations;
	public GameObject[] wanderZombies;

	public float interval;
	private float timer;

	void Update()
	{
		timer -= Time.deltaTime;
		// The timer starts at zero, so the first zombie spawns on the first Update.
		if (timer < 0)
		{
			timer = interval;
			CreateZombie();
		}
	}

	void CreateZombie()
	{
		Transform entry = entrys[Random.Range(0, entrys.Length)];
		Transform destination = destinations[Random.Range(0, destinations.Length)];
		GameObject zombie = Instantiate(wanderZombies[Random.Range(0, wanderZombies.Length)], entry.position, entry.rotation) as GameObject;
		WanderZombie wanderZombie = zombie.GetComponent<WanderZombie>();
		wanderZombie.SetZombie(destination);
		zombie.transform.parent = transform;
	}
}
