/*
 * Singleton that collects its children as spawn points and places a zombie on a random one.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieEntry : MonoBehaviour
{
	public static ZombieEntry self;
	public List<Transform> entries;

	void Awake()
	{
		self = this;
		for (int i = 0; i < transform.childCount; i++)
		{
			entries.Add(transform.GetChild(i));
		}
	}

	public void LocateZombie(GameObject zombie)
	{
		// The integer range excludes the upper bound.
		int index = Random.Range(0, entries.Count);
		zombie.transform.position = entries[index].position;
	}
}
