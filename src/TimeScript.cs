using UnityEngine;

/// <summary>
/// Counts a challenge's play time in scaled time; GamePlay_Script logs its minutes and seconds when
/// the challenge is complete.
/// </summary>
public class TimeScript : MonoBehaviour {

	public int minutes;
	public int seconds;
	float play_time;

	void Update () {
		play_time += Time.deltaTime;
		minutes = (int)(play_time / 60);
		seconds = (int)(play_time % 60);
	}
}
