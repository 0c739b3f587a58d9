/*
 * Base that keeps the last source a subclass played on, so it can be stopped or repitched.
 */
using UnityEngine;

[System.Serializable]
public class BaseAudioPoolClip {
	protected AudioSource 	m_AudioSource = null;
	
	public float Pitch {
		set {
			if(m_AudioSource != null)
				m_AudioSource.pitch = value;
		}
	} 
	
	public void Stop() {
		if(m_AudioSource != null && m_AudioSource.isPlaying == true)
			m_AudioSource.Stop();
	}
}
