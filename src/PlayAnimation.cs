using UnityEngine;
using System.Collections;

/// <summary>
/// Play animation.
/// </summary>
public class PlayAnimation : MonoBehaviour {
	/// <summary>
	/// The target animation.
	/// </summary>
	public Animation ani;
	
	/// <summary>
	/// The name of the clip.
	/// </summary>
	public string clipName;
	
	/// <summary>
	/// The receiver.
	/// </summary>
	public GameObject receiver;
	
	/// <summary>
	/// The message.
	/// </summary>
	public string message;
	
	/// <summary>
	/// Whether to play on enable.
	/// </summary>
	public bool playOnEnable;

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable(){
		if(playOnEnable)
			Play();
	}
	
	/// <summary>
	/// Play the animation.
	/// </summary>
	public void Play(){
		if(ani.isPlaying){
			ani.Stop();
		}
		
		ani[clipName].time = 0;
		ani.Play(clipName);
		StopAllCoroutines();
		StartCoroutine(Check());
	}
	
	private IEnumerator Check(){
		while(ani.isPlaying)
			yield return 0;
		
		receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}
}
