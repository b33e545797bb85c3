using UnityEngine;

/// <summary>
/// Counts whole seconds of scaled time from StartTimer, so a paused game (timeScale 0) stops it.
/// </summary>
public class Timer : MonoBehaviour {

	int timeDuration;
	bool isRunning;
	float startTime;

	public void SetTimeDuration(int duration) {
		timeDuration = duration;
	}

	public void StartTimer() {
		startTime = Time.time;
		isRunning = true;
	}

	/// <summary>
	/// Zero until StartTimer is called.
	/// </summary>
	public int GetElapsedTime() {
		if (!isRunning) return 0;
		return (int)(Time.time - startTime);
	}

	public void reset() {
		isRunning = false;
	}
}
