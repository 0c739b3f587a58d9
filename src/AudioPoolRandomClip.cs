/*
 * Picks one of several clip settings at random, then plays it now, plays it after a delay, or
 * returns it.
 */
using UnityEngine;

[System.Serializable]
public class AudioPoolRandomClip : BaseAudioPoolClip {
	public AudioPoolClip[] 	m_Clips;
	
	/*
	Constructor
	*/
	public AudioPoolRandomClip(){}
	
	public AudioSource PlayClip(AudioSource lAudioSource = null) {
		if(m_Clips != null && m_Clips.Length > 0)
			return m_AudioSource = AudioPoolManager.Instance.PlayClip(m_Clips[Random.Range(0, m_Clips.Length)], lAudioSource);
		return null;
	}
	
	public void PlayClipTimed(float lTime) {
		if(m_Clips != null && m_Clips.Length > 0)
			AudioPoolManager.Instance.PlayClipTimed(m_Clips[Random.Range(0, m_Clips.Length)], lTime);
	}
	
	public AudioPoolClip GetClip() {
		if(m_Clips != null && m_Clips.Length > 0)
			return m_Clips[Random.Range(0, m_Clips.Length)];
		return null;
	}
}
