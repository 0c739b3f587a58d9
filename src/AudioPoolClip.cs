/*
 * Holds one clip's playback settings and plays them through the pool manager.
 */
using UnityEngine;

[System.Serializable]
public class AudioPoolClip : BaseAudioPoolClip {
	public AudioClip		m_Clip;
	[Range(0f,1f)]
	public float			m_Volume = 0.5f;
	[Range(0f,2f)]
	public float			m_Pitch = 1f;
	public bool				m_Loop = false;
		
	/*
	Constructor
	*/
	public AudioPoolClip(){}
	
	/// <summary>
	/// With no clip set, nothing plays and null is returned; a null source lets the manager pick
	/// one from its pool.
	/// </summary>
	public AudioSource PlayClip(AudioSource lAudioSource = null) {
		if(m_Clip != null)
			return m_AudioSource = AudioPoolManager.Instance.PlayClip(this, lAudioSource);
		return null;
	}
}
