/*
 * Keeps a fixed pool of AudioSources, created in Start, and plays each clip on the first idle one
 * or on a source the caller passes. Delayed plays are queued as timed entries and counted down in
 * Update, which also moves the manager to the tracked transform each frame. Start must run before
 * any play call, since both the pool and the timed list are created there.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioPoolManager : SingletonMonoBehaviour<AudioPoolManager> {
	/// <summary>
	/// Pairs a clip with the seconds left before the manager plays it.
	/// </summary>
	public class AudioPoolClipTimed {
		public AudioPoolClip	m_AudioPoolClip;
		public float			m_Time = 0;
		
		public AudioPoolClipTimed(AudioPoolClip lAudioPoolClip, float lTime) {
			m_AudioPoolClip = lAudioPoolClip;
			m_Time = lTime;
		}
	}
	
    public Transform                m_PositionTracking;

    private AudioListener           m_Listener;
    private AudioListener           m_DummyListener;

    [SerializeField]
    private int                     m_PreLoatCount = 16;
    private List<AudioSource>       m_AudioSourcePool = null;
    private List<AudioPoolClipTimed>m_TimedAudio = null;
    

	// Use this for initialization
	void Start () {
         m_Transform = transform;

        m_Listener = transform.GetComponentInChildren<AudioListener>();
        m_AudioSourcePool = new List<AudioSource>();

        AudioSource     lAudioSource = null;
        GameObject      lAudioSourceObject = null;

        for(int i = 0; i < m_PreLoatCount; i++) {
            lAudioSourceObject = new GameObject();
            lAudioSourceObject.name = "PickupAudio";
            lAudioSource = lAudioSourceObject.AddComponent<AudioSource>();
            
            Generic.ObjectAttach(lAudioSourceObject.transform, m_Transform);
            m_AudioSourcePool.Add(lAudioSource);
        }

        m_DummyListener = new GameObject("Dummy Audio Listener").AddComponent<AudioListener>();
        m_DummyListener.gameObject.SetActive(false);
        m_DummyListener.transform.position = new Vector3(1000f, -100000f, 1000f);

        m_TimedAudio = new List<AudioPoolClipTimed>();
    }
	
	// Update is called once per frame
	void Update () {
        if(m_TimedAudio.Count > 0) {
            // Walks backwards so RemoveAt does not skip the next entry; e.g. 0.5 s with 0.2 s
            // frames leaves 0.3, then 0.1, then plays on the third frame.
            for(int i = m_TimedAudio.Count - 1; i >= 0; i--) {
                m_TimedAudio[i].m_Time -= Time.deltaTime;
                if(m_TimedAudio[i].m_Time <= 0f) {
                    // Called with no source, so an idle pooled source is chosen.
                    m_TimedAudio[i].m_AudioPoolClip.PlayClip();
                    m_TimedAudio.RemoveAt(i);
                }
            }
        }
        if(m_PositionTracking != null)
            m_Transform.position = m_PositionTracking.position;
	}

    public void PlayClipTimed(AudioPoolClip lPoolClip, float lTime) {
        m_TimedAudio.Add(new AudioPoolClipTimed(lPoolClip, lTime));
    }

    public AudioSource PlayClip(AudioPoolClip lPoolClip, AudioSource lAudioSource) {
        return PlayClip(lPoolClip.m_Clip, lPoolClip.m_Volume, lPoolClip.m_Pitch, lPoolClip.m_Loop, lAudioSource);
    }

    public AudioSource PlayClip(AudioClip lClip, float lVolume, float lPitch, bool lLoop, AudioSource lAudioSource) {
        // Find a stopped AudioSource if none is given
        if(lAudioSource == null) {
            // Takes the first source that is not playing; if all are busy, lAudioSource stays
            // null, nothing plays and null is returned.
            for(int i = 0; i < m_AudioSourcePool.Count; i++) {
                if(m_AudioSourcePool[i].isPlaying == false) {
                    lAudioSource = m_AudioSourcePool[i];
                    break;
                }
            }
        }

        if(lAudioSource != null) {
            // A source passed in is used even while playing, replacing its current clip.
            lAudioSource.clip = lClip;
            lAudioSource.pitch = lPitch;
            lAudioSource.loop = lLoop;
            lAudioSource.volume = lVolume;
            lAudioSource.Play();
        }

        return lAudioSource;
    }
}
