/*
 * Hit zone that forwards shot and grenade hits to the Zombie on its root object, and at start
 * reparents itself under an optional child path.
 */
using UnityEngine;

public class ZombieBody : MonoBehaviour
{
	public ZombieBlood effect;

	public Zombie zombie;

	public string path;

	private void Awake ()
	{
		zombie = transform.root.GetComponent<Zombie>();
	}

	private void Start()
	{
		if (!string.IsNullOrEmpty(path))
		{
			Transform root = zombie.transform.Find(path);
			if (root != null)
			{
				transform.parent = root;
				transform.localPosition = Vector3.zero;
			}
		}
	}

	protected virtual void OnShoot()
	{
		if (zombie.attribute.hp <= 0f)
			return;

		effect.OnHit(FrontSight.self.lastShootPosition);

		zombie.OnShoot(false);

		Player.self.OnBodyShoot();

		// hp is checked again because this hit may have just killed the zombie.
		if (zombie.attribute.hp <= 0f)
			collider.enabled = false;
	}

	void OnGrenade()
	{
		if (zombie.attribute.hp <= 0f)
			return;

		zombie.OnGrenade();

		if (zombie.attribute.hp <= 0)
			collider.enabled = false;
	}
}
