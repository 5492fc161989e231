/*
 * Settings panel with sliders for music volume, effect volume and sensitivity. Start loads saved
 * values into the sliders; each handler applies its slider to audio sources or GlobalVariables and
 * saves it through PlayerPrefsX as a one-element float array.
 */
using UnityEngine;

/// <summary>
/// 游戏设置界面.
/// </summary>
public class GameSetting : MonoBehaviour {

	private GameAudioControler m_GameAudioManager;
	public UISlider BGAudioControlSlider;
	public UISlider EffectAudioControlSlider;
	public UISlider SensitivityControlSlider;
	/// <summary>
	/// True until Start has loaded saved values, so handlers fired while the sliders are being set
	/// return without applying or saving.
	/// </summary>
	private bool m_Init = true;
	void Awake()
	{
		m_GameAudioManager = Camera.mainCamera.GetComponent<GameManager>().GameAudioManager;
	}
	void Start () 
	{
		SetDefaultGUIValue();
		m_Init = false;
	}

	private void SetDefaultGUIValue()
	{
		// A key never saved leaves its slider at the scene value.
		if (PlayerPrefs.HasKey(GlobalVariables.BGAudioVolume))
		{
			BGAudioControlSlider.sliderValue = PlayerPrefsX.GetFloatArray(GlobalVariables.BGAudioVolume)[0];
		}

		if (PlayerPrefs.HasKey(GlobalVariables.EffectAudioVolume))
		{
			EffectAudioControlSlider.sliderValue = PlayerPrefsX.GetFloatArray(GlobalVariables.EffectAudioVolume)[0];
		}

		if (PlayerPrefs.HasKey(GlobalVariables.Sensitivity))
		{
			// Saved sensitivity carries the 0.5 offset SensitivitySetting adds, so a stored 0.8
			// puts the slider at 0.3.
			SensitivityControlSlider.sliderValue = PlayerPrefsX.GetFloatArray(GlobalVariables.Sensitivity)[0] - 0.5f;
		}
	}
	
	/// <summary>
	/// 背景声音的控制
	/// </summary>
	private void BGAudioVomumeSetting()
	{
		if (m_Init) return;
		float value = BGAudioControlSlider.sliderValue;
		// One value drives both the menu and in-game music.
		m_GameAudioManager.GUIMusic.audio.volume = value;
		m_GameAudioManager.GameMusic.audio.volume = value;
		PlayerPrefsX.SetFloatArray(GlobalVariables.BGAudioVolume, new float[] {value});
	}
	
	
	/// <summary>
	/// 音效的控制
	/// </summary>
	private void EffectAudioVomumeSetting()
	{
		if (m_Init) return;
		float value = EffectAudioControlSlider.sliderValue;
        // Every effect source gets the same value; a new effect source follows the slider only if
        // listed here.
        m_GameAudioManager.GlideAudio.audio.volume = value;
        m_GameAudioManager.JumpAudio.audio.volume = value;
		m_GameAudioManager.HitGoldAudio.audio.volume = value;
		m_GameAudioManager.HitPropAudio.audio.volume = value;
        m_GameAudioManager.DeadAudio.audio.volume = value;
        m_GameAudioManager.AttackAudio.audio.volume = value;
        m_GameAudioManager.PublicAudio.audio.volume = value;
        m_GameAudioManager.SplatAudio.audio.volume = value;
        m_GameAudioManager.MonsterAudio.audio.volume = value;
        m_GameAudioManager.Audio_Gun.audio.volume = value;
		PlayerPrefsX.SetFloatArray(GlobalVariables.EffectAudioVolume, new float[] {value});
	}
	
	/// <summary>
	/// 灵敏度的控制
	/// </summary>
	private void SensitivitySetting()
	{
		if (m_Init) return;
		float value = SensitivityControlSlider.sliderValue;
		// Slider 0 gives sensitivity 0.5 and slider 1 gives 1.5.
		value = 0.5f + value;
		Debug.Log(value);
		GlobalVariables.SensitivityValue = value;
		PlayerPrefsX.SetFloatArray(GlobalVariables.Sensitivity, new float[] {value});
	}
}
