/*
 * Times three power-ups against scaled game time. Bullet time lowers Time.timeScale, and furious
 * mode multiplies GunControl's shoot speed. Invincibility only counts down for other code to read.
 * The CD properties give the remaining share of each timer, from 0 to 1, and Pause, Resume and the
 * mission-end methods switch time and panels.
 */
using UnityEngine;

public class GameState : MonoBehaviour {
	public static GameState self;

	public float bulletTimeDuration = 5;
	public float bulletTimeScale = 0.5f;
	public float invincibleDuration = 10;
	public float furiousDuration = 10;
	public float furiousShootSpeed = 2;

	public float invincibleTime = -1;
	private float bulletTime = -1;
	private float furiousTime = -1;
	private float normalShootSpeed;

	void Awake(){
		self = this;
	}

	void Update(){
		// This keeps falling below zero without a check; InvincibleTimeCD clamps the result to 0.
		invincibleTime -= Time.deltaTime;

		if(bulletTime > 0){
			// Time.deltaTime is scaled, so 5 s of bullet time at scale 0.5 lasts 10 real seconds.
			// While paused, every timer freezes.
			bulletTime -= Time.deltaTime;
			if(bulletTime <= 0){
				Time.timeScale = 1;
			}
		}

		if(furiousTime > 0){
			furiousTime -= Time.deltaTime;
			if(furiousTime <= 0){
				GunControl.self.shootSpeedMultiplier = normalShootSpeed;
			}
		}
	}

	void OnDestroy(){
		// Keeps a slowed or paused scale from carrying into the next scene.
		Time.timeScale = 1;
	}

	public void EnterBulletTime(){
		bulletTime = bulletTimeDuration;
		Time.timeScale = bulletTimeScale;
	}

	public void EnterInvincibleMode(){
		invincibleTime = invincibleDuration;
	}

	public void EnterFuriousMode(){
		// The speed is saved only when not already furious, so a repeat call just restarts the
		// timer. For example, 1 becomes 2 and stays 2, and is restored to 1 at the end.
		if(furiousTime <= 0){
			normalShootSpeed = GunControl.self.shootSpeedMultiplier;
			GunControl.self.shootSpeedMultiplier = normalShootSpeed * furiousShootSpeed;
		}
		furiousTime = furiousDuration;
	}

	public float BulletTimeCD {
		// For example, 2.5 s left of 5 gives 0.5.
		get { return Mathf.Clamp01(bulletTime / bulletTimeDuration); }
	}

	public float InvincibleTimeCD {
		get { return Mathf.Clamp01(invincibleTime / invincibleDuration); }
	}

	public float FuriousShootingCD {
		get { return Mathf.Clamp01(furiousTime / furiousDuration); }
	}

	public void Pause(){
		Time.timeScale = 0;
	}

	public void Resume(){
		// Returns to the slowed scale if bullet time is still running.
		Time.timeScale = bulletTime > 0 ? bulletTimeScale : 1;
		PlayPanel.self.gameObject.SetActive(true);
		PlayPanel.self.pausePanel.SetActive(false);
		PlayPanel.self.itemPanel.SetActive(false);
	}

	public void MissionComplete(){
		// The panel reads this mission's figures before the statistic raises the level.
		UIManager.self.completePanel.SetActive(true);
		Player.self.GameStatistic();
	}

	public void MissionFailed(){
		PlayPanel.self.failedPanel.SetActive(true);
	}
}
