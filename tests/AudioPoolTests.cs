/*
 * Checks the audio pool through xUnit facts. They cover PlayClip on pooled and caller-owned
 * sources, random picks, delayed plays, position tracking, and Stop and Pitch on the last source
 * played. Playing() scans every AudioSource under the manager object and keeps those whose stub
 * isPlaying flag is set, so the facts read results back from that flag.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test gets a new manager, joined as the example joins it; one class, so they run in turn.
/// </summary>
public class AudioPoolTests {
	private GameObject m_ManagerObject = new GameObject("Audio Pool Manager");

	/// <summary>
	/// The stub runs Awake inside AddComponent but runs Start only on SendMessage, so the
	/// constructor sends Start before any fact plays a clip.
	/// </summary>
	public AudioPoolTests() {
		m_ManagerObject.AddComponent<AudioListener>();
		m_ManagerObject.AddComponent<AudioPoolManager>();
		m_ManagerObject.SendMessage("Start");
	}

	static AudioPoolClip Clip(string lName) {
		return new AudioPoolClip { m_Clip = new AudioClip { name = lName } };
	}

	AudioSource[] Playing() {
		return Array.FindAll(m_ManagerObject.transform.GetComponentsInChildren<AudioSource>(), lAudioSource => lAudioSource.isPlaying);
	}

	[Fact]
	public void PlayClipTakesAFreePooledSourceAndDropsTheSoundWhenAllAreBusy() {
		AudioPoolClip lClip = new AudioPoolClip { m_Clip = new AudioClip(), m_Volume = 0.8f, m_Pitch = 1.5f, m_Loop = true };
		AudioSource lFirst = lClip.PlayClip();
		Assert.Equal(new object[] { lClip.m_Clip, 0.8f, 1.5f, true, true }, new object[] { lFirst.clip, lFirst.volume, lFirst.pitch, lFirst.loop, lFirst.isPlaying });
		AudioSource lSecond = lClip.PlayClip();
		Assert.NotSame(lFirst, lSecond);
		// The first two plays plus these fourteen make sixteen busy sources. The seventeenth play
		// is expected to get null, and stopping lSecond frees exactly that source for the next
		// play.
		for(int i = 2; i < 16; i++)
			Assert.NotNull(lClip.PlayClip());
		Assert.Null(lClip.PlayClip());
		lSecond.Stop();
		Assert.Same(lSecond, lClip.PlayClip());
	}

	[Fact]
	public void PlayClipOnTheCallersSourceCutsItsSound() {
		AudioSource lOwn = new GameObject().AddComponent<AudioSource>();
		// This source belongs to a separate object outside the pool. Playing a second clip on it
		// is expected to replace the first clip and keep the source playing.
		Clip("Step").PlayClip(lOwn);
		AudioPoolClip lShot = Clip("Shot");
		Assert.Same(lOwn, lShot.PlayClip(lOwn));
		Assert.Same(lShot.m_Clip, lOwn.clip);
		Assert.True(lOwn.isPlaying);
	}

	[Fact]
	public void RandomClipPlaysOneOfItsClipsAndNothingWhenEmpty() {
		AudioPoolRandomClip lRandom = new AudioPoolRandomClip { m_Clips = new[] { Clip("A"), Clip("B") } };
		Assert.Contains(lRandom.GetClip(), lRandom.m_Clips);
		AudioSource lAudioSource = lRandom.PlayClip();
		Assert.Contains(lRandom.m_Clips, lClip => lClip.m_Clip == lAudioSource.clip);
		lRandom.m_Clips = new AudioPoolClip[0];
		Assert.Null(lRandom.GetClip());
		Assert.Null(lRandom.PlayClip());
		// Only the one earlier random play is sounding; the plays on the empty list start nothing.
		Assert.Single(Playing());
	}

	[Fact]
	public void TimedClipPlaysOnceOnTheFrameItsDelayRunsOut() {
		new AudioPoolRandomClip { m_Clips = new[] { Clip("Bell") } }.PlayClipTimed(0.25f);
		Time.deltaTime = 0.1f;
		// With a 0.25 s delay and 0.1 s per frame, the totals 0.1 and 0.2 leave the clip pending
		// and 0.3 starts it on frame three. Frames four and five must not start a second source.
		for(int i = 1; i <= 5; i++) {
			m_ManagerObject.SendMessage("Update");
			Assert.Equal(i < 3 ? 0 : 1, Playing().Length);
		}
	}

	[Fact]
	public void UpdateMovesThePoolToTheTrackedPosition() {
		AudioSource lAudioSource = Clip("Wind").PlayClip();
		GameObject lPlayer = new GameObject("Player");
		lPlayer.transform.position = new Vector3(5f, 0f, -2f);
		AudioPoolManager.Instance.m_PositionTracking = lPlayer.transform;
		m_ManagerObject.SendMessage("Update");
		Assert.Equal(lPlayer.transform.position, m_ManagerObject.transform.position);
		Assert.Equal(lPlayer.transform.position, lAudioSource.transform.position);
	}

	[Fact]
	public void StopAndPitchActOnTheLastSourcePlayedEvenAfterAPlayWithNoClip() {
		AudioPoolClip lClip = Clip("Engine");
		AudioSource lFirst = lClip.PlayClip();
		AudioSource lLast = lClip.PlayClip();
		// This play has no clip and returns null, yet Pitch and Stop are expected to reach lLast,
		// the second source, and leave lFirst untouched.
		lClip.m_Clip = null;
		Assert.Null(lClip.PlayClip());
		lClip.Pitch = 1.5f;
		lClip.Stop();
		Assert.Equal(new object[] { true, 1f, false, 1.5f }, new object[] { lFirst.isPlaying, lFirst.pitch, lLast.isPlaying, lLast.pitch });
	}
}
