/*
 * Head hit zone that acts like the body but reports a headshot to the zombie and player.
 */
using UnityEngine;

public class ZombieHead : ZombieBody
{
	protected override void OnShoot()
	{
		// 已经死了不在计算
		if (zombie.attribute.hp <= 0f)
			return;

		effect.OnHit(FrontSight.self.lastShootPosition);

		zombie.OnShoot(true);

		Player.self.OnHeadShoot();
		if (zombie.attribute.hp <= 0)
			collider.enabled = false;
	}

}
