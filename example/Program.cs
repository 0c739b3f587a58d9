/*
 * Drives the audio pool by hand as the engine would. It builds the manager object and sends Start.
 * It then plays a single clip, a random pick of two steps and a delayed looping bell. Next it runs
 * four 0.1 s Update frames with a player tracked at (5, 0, -2), printing the bell's source and the
 * manager's position on each frame. Finally it stops the shot and prints its source again.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: makes the manager, sends Start, then Update frames.
/// </summary>
public static class Program {
	static void Print(string lWhat, AudioSource lAudioSource) {
		if(lAudioSource == null)
			Console.WriteLine(lWhat + ": null");
		else
			Console.WriteLine(lWhat + ": clip " + lAudioSource.clip.name + ", volume " + lAudioSource.volume + ", pitch " + lAudioSource.pitch
				+ ", loop " + lAudioSource.loop + ", isPlaying " + lAudioSource.isPlaying + ", at " + lAudioSource.transform.position);
	}

	static AudioPoolClip Clip(string lName, float lVolume, float lPitch, bool lLoop) {
		return new AudioPoolClip { m_Clip = new AudioClip { name = lName }, m_Volume = lVolume, m_Pitch = lPitch, m_Loop = lLoop };
	}

	public static void Main() {
		GameObject lManagerObject = new GameObject("Audio Pool Manager");
		lManagerObject.AddComponent<AudioListener>();
		lManagerObject.AddComponent<AudioPoolManager>();
		// The stub engine calls Awake itself inside AddComponent, but Start only through
		// SendMessage, so Start is sent before any clip plays.
		lManagerObject.SendMessage("Start");

		AudioPoolClip lShot = Clip("Shot", 0.8f, 1.2f, false);
		AudioSource lShotSource = lShot.PlayClip();
		Print("Shot", lShotSource);
		AudioPoolRandomClip lSteps = new AudioPoolRandomClip { m_Clips = new[] { Clip("Step A", 0.3f, 0.9f, false), Clip("Step B", 0.4f, 1.1f, false) } };
		Print("Random step", lSteps.PlayClip());
		AudioPoolClip lBell = Clip("Bell", 1f, 1f, true);
		// With deltaTime at 0.1, the 0.25 s delay is still pending after 0.1 and 0.2; the tests
		// expect the bell to start on the third frame (0.3).
		AudioPoolManager.Instance.PlayClipTimed(lBell, 0.25f);
		Console.WriteLine("Bell queued with a 0.25 s delay");

		GameObject lPlayer = new GameObject("Player");
		lPlayer.transform.position = new Vector3(5f, 0f, -2f);
		AudioPoolManager.Instance.m_PositionTracking = lPlayer.transform;
		Time.deltaTime = 0.1f;
		for(int lFrame = 1; lFrame <= 4; lFrame++) {
			lManagerObject.SendMessage("Update");
			foreach(AudioSource lAudioSource in lManagerObject.transform.GetComponentsInChildren<AudioSource>())
				if(lAudioSource.clip == lBell.m_Clip)
					Print("Frame " + lFrame + ", Bell", lAudioSource);
			Console.WriteLine("Frame " + lFrame + ": manager at " + lManagerObject.transform.position);
		}

		// Stop acts on the last source this clip played, which is lShotSource, so the next line
		// should show isPlaying False.
		lShot.Stop();
		Print("Shot after Stop", lShotSource);
	}
}
