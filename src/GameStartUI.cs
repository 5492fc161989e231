/*
 * Start-screen sound toggle where a checked box means muted. Awake mirrors isSoundOn into the box,
 * and SoundControl ignores changes until three frames have passed.
 */
using UnityEngine;
using System.Collections;

public class GameStartUI : MonoBehaviour {
	
	public UICheckbox SoundCheck;
	private GameAudioControler m_GameAudioControler;
	private bool m_isInit = true;
	
	void Awake()
	{
		m_GameAudioControler = Camera.mainCamera.GetComponent<GameManager>().GameAudioManager;
		if (m_GameAudioControler.isSoundOn == false)
        {
            SoundCheck.isChecked = true;
        }
	}
	IEnumerator Start () {
		
		int frame = 0;
		// Waiting three end-of-frame steps keeps the box set in Awake from pausing or playing
		// audio at startup.
		while (frame < 3)
		{
			yield return new WaitForEndOfFrame();
			++frame;
		}
		m_isInit = false;
	}
	
	/// <summary>
	/// 声音设置
	/// </summary>
	public void SoundControl()
    {
		if (m_isInit) return;
        if (!SoundCheck.isChecked)
        {
            m_GameAudioControler.isSoundOn = true;
			foreach(AudioSource source in m_GameAudioControler.AllAudioSources)
			{
				source.Play();	
			}
			// Unmuting also restores NGUI's sound volume and restarts the menu music.
			NGUITools.soundVolume = 1;
			m_GameAudioControler.GUIBGMusicPlay(true);
        }
        else
        {
            m_GameAudioControler.isSoundOn = false;
			foreach(AudioSource source in m_GameAudioControler.AllAudioSources)
			{
				source.Pause();
			}
			NGUITools.soundVolume = 0;
        }
    }
}
