/*
 * Stand-in for the replay-recording plug-in behind GameConstants' recording members: no screen to
 * record, so it keeps whether it is recording and for how long (in game time), and prints when a
 * recording is played back.
 */
using UnityEngine;

public static class ReplayRecorder
{
	static float startedAt;

	public static bool IsRecording { get; private set; }
	public static bool IsPaused { get; private set; }

	/// <summary>Game seconds held by the last recording.</summary>
	public static float RecordedSeconds { get; private set; }

	public static void StartRecording()
	{
		IsRecording = true;
		IsPaused = false;
		RecordedSeconds = 0;
		startedAt = Time.time;
	}

	public static void PauseRecording()
	{
		if (IsRecording && !IsPaused)
		{
			RecordedSeconds += Time.time - startedAt;
			IsPaused = true;
		}
	}

	public static void ResumeRecording()
	{
		if (IsRecording && IsPaused)
		{
			startedAt = Time.time;
			IsPaused = false;
		}
	}

	public static void StopRecording()
	{
		PauseRecording();
		IsRecording = false;
		IsPaused = false;
	}

	public static void PlayLastRecording()
	{
		Debug.Log("[replay] playing the last recording: " + RecordedSeconds.ToString("F1") + " s");
	}
}
