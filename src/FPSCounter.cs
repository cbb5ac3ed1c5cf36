using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps track of the current framerate, storing it in FramesPerSec property.
/// </summary>

public class FPSCounter : MonoBehaviour
{
	public UILabel label;

    public static string fps;

	// How often should the number update?
	public float frequency = 0.5f;

	/// <summary>
	/// Current FPS
	/// </summary>

	public int FramesPerSec { get; protected set; }

	void Start ()
	{
        fps = string.Empty;

		StartCoroutine(FPS());
	}

	IEnumerator FPS ()
	{
		// Infinite loop executed every 'frequency' seconds.
		while (true)
		{
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;

			// Store new FPS
			FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
            fps = FramesPerSec.ToString() + " fps";

			if (label != null)
			{
				label.text = fps;
			}
		}
	}
}
