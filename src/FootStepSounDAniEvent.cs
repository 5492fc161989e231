/*
 * Plays the shared footstep clip from the main camera's GameManager audio controller when
 * PlayFootStepSound is called, unless sound is off.
 */
using UnityEngine;

public class FootStepSounDAniEvent : MonoBehaviour {

	GameManager m_GameManager;
	
	AudioClip clip;
	// Use this for initialization
	void Start () 
	{
		m_GameManager = Camera.mainCamera.GetComponent<GameManager>();	
		clip = m_GameManager.GameAudioManager.FootStepAudioClip;
	}
	
	public void PlayFootStepSound( )
	{
		if( !m_GameManager.GameAudioManager.isSoundOn )
		{
			return;
		}
		m_GameManager.GameAudioManager.FootStepAudio.PlayOneShot(clip);
	}
}
