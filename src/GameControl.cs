/*
 * Drives a mission's waves from Update. It waits while zombies remain (ZombieCount is lowered from
 * outside), while waveWarning is set, or once complete. Otherwise it advances to the next wave and
 * shows a PlayPanel warning, then spawns that wave on a later frame. After the last wave it
 * reports MissionComplete.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {
	public static GameControl self;
	
	public int currentBullets;
	public int remainBullets;
	public int currentWaveIndex;
	public int totalWaveCount;
	public bool waveWarning;
	
	public Wave[] waves;
	
	private int zombieCount;
	/// <summary>
	/// Starting true makes the first free Update advance to wave 1 rather than spawn.
	/// </summary>
	private bool spawned = true;
	private bool completed;
	
	void Awake(){
		self = this;
		totalWaveCount = waves.Length;
	}
	
	void Update(){
		if(completed || zombieCount > 0 || waveWarning)
			return;
		
		// The warning of the current wave is over: its zombies come in.
		if(!spawned){
			spawned = true;
			// currentWaveIndex counts from 1, hence the -1.
			foreach(GameObject prefab in waves[currentWaveIndex - 1].zombies){
				GameObject zombie = Instantiate(prefab) as GameObject;
				ZombieEntry.self.LocateZombie(zombie);
				zombieCount++;
			}
		}else if(currentWaveIndex < totalWaveCount){
			currentWaveIndex++;
			spawned = false;
			PlayPanel.self.ShowWaveWarning();
		}else{
			completed = true;
			PlayPanel.self.MissionComplete();
		}
	}
	
	public int ZombieCount {
		get { return zombieCount; }
		set { zombieCount = value; }
	}
}

[System.Serializable]
public class Wave {
	public GameObject[] zombies;
}
