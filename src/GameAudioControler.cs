/*
 * Holds the game's audio sources and clips, loads saved volumes and input sensitivity from
 * PlayerPrefs at Start, and has one play method per game event. Every play method returns early
 * when isSoundOn is false. Clips for each character are picked by CurrentPlayerID, and each of the
 * two background tracks pauses the other when it starts.
 */
using UnityEngine;

public class GameAudioControler : MonoBehaviour {
	public AudioSource[] AllAudioSources;
	public AudioSource GUIMusic;
	public AudioSource GameMusic;
	public AudioSource GlideAudio;
	public AudioSource JumpAudio;
	public AudioSource JumpToGroundAudio;
	public AudioSource HitGoldAudio;
	public AudioSource HitPropAudio;
	public AudioSource DeadAudio;
	public AudioSource PublicAudio;
	public AudioSource AttackAudio;
	public AudioSource SplatAudio;
	public AudioSource MonsterAudio;
	public AudioSource Audio_Gun;
	public AudioSource FootStepAudio;
	public AudioClip[] BackGroundAudioClip;
	public AudioClip[] GlideAudioClip;
	public AudioClip[] JumpAudioClip;
	public AudioClip[] DeadAudioClip;
	public AudioClip[] SplatAudioClip;
	public AudioClip HitGoldAudioClip;
	public AudioClip MonsterAudioClip;
	public AudioClip FootStepAudioClip;
	public AudioClip HitPropAudioClip;
	
	public int CurrentPlayerID;
	
	//音效总控制
	public bool isSoundOn = true;

	// Use this for initialization
	void Start () 
	{
		if( PlayerPrefs.HasKey(GlobalVariables.BGAudioVolume) )
		{
			// Saved values are float arrays whose first element holds the value; the game music
			// copies the menu music volume.
			GUIMusic.audio.volume = PlayerPrefsX.GetFloatArray(GlobalVariables.BGAudioVolume)[0];
			GameMusic.audio.volume = GUIMusic.audio.volume;

		}
		if( PlayerPrefs.HasKey(GlobalVariables.EffectAudioVolume) )
		{
			// One saved effect volume goes to most effect sources, while the footstep and landing
			// sources keep their own.
			float Value = PlayerPrefsX.GetFloatArray(GlobalVariables.EffectAudioVolume)[0];
			GlideAudio.volume = Value;
			JumpAudio.volume = Value;
			HitGoldAudio.volume = Value;
			HitPropAudio.volume = Value;
			DeadAudio.volume = Value;
			
			AttackAudio.volume = Value;
			PublicAudio.volume = Value;

			SplatAudio.volume = Value;
			MonsterAudio.volume = Value;
			Audio_Gun.volume = Value;
		}
		if( PlayerPrefs.HasKey(GlobalVariables.Sensitivity) )
		{
			GlobalVariables.SensitivityValue = PlayerPrefsX.GetFloatArray(GlobalVariables.Sensitivity)[0];
		}
	}
	
	public void PlayGlideSound( float glideTime )
	{
		Debug.Log("PlayGlideSound");
		if( !isSoundOn )
		{
			return;
		}
		// Play restarts the glide source's assigned clip rather than layering a one-shot.
		GlideAudio.Play();
	}
	
	public void PlayJumpSound()
	{
		if( !isSoundOn )
		{
			return;
		}
		// CurrentPlayerID must be a valid index into JumpAudioClip, and also into the splat and
		// death clip arrays.
		JumpAudio.PlayOneShot(JumpAudioClip[CurrentPlayerID]);
	}
	
	public void PlayJumpToGroundSound()
	{
		if( !isSoundOn )
		{
			return;
		}
		JumpToGroundAudio.PlayOneShot(FootStepAudioClip);
	}
	
	/// <summary>
	/// Plays the eat coin sound.
	/// </summary>
	/// <param name='pitch'>
	/// Pitch.
	/// </param>
	public void PlayEatCoinSound(float pitch)
	{
		if( !isSoundOn )
		{
			return;
		}
		// Pitch is set on the source before the one-shot, so it also affects any coin sound still
		// playing from that source.
		HitGoldAudio.audio.pitch = pitch;
		HitGoldAudio.audio.PlayOneShot(HitGoldAudioClip);
	}
	
	public void PlayShotGunSound(AudioClip gunClip)
	{
		if( !isSoundOn )
		{
			return;
		}
		Audio_Gun.audio.PlayOneShot(gunClip);
	}
	
	public void PlayHitPropSound()
	{
		if( !isSoundOn )
		{
			return;
		}
		HitPropAudio.audio.PlayOneShot(HitPropAudioClip);
	}
	
	public void PlayAttackSound()
	{
		if( !isSoundOn )
		{
			return;
		}
	}
	
	public void PlayDeathSound(DeadType type)
	{
		if( !isSoundOn )
		{
			return;
		}
		Debug.Log(type);
		// DeadType.Nothing uses the fixed fourth clip; other types use the current character's
		// clip, e.g. an ID of 1 picks DeadAudioClip[1].
		if( type == DeadType.Nothing )
		{
			DeadAudio.PlayOneShot(DeadAudioClip[3]);
		}
		else
		{
			DeadAudio.PlayOneShot(DeadAudioClip[CurrentPlayerID]);
		}
	}
	
	public void PlaySplatSound()
	{
		if( !isSoundOn )
		{
			return;
		}
		SplatAudio.PlayOneShot(SplatAudioClip[CurrentPlayerID]);
	}
	
	public void PlayMonsterSound()
	{
		if( !isSoundOn )
		{
			return;
		}
		MonsterAudio.PlayOneShot(MonsterAudioClip);
	}
	
	public void GUIBGMusicPlay( bool play )
	{
		if( !isSoundOn )
		{
			return;
		}
		// Element 0 is the menu track; starting it pauses the game music, and the isPlaying check
		// avoids restarting a track that is already playing.
		GUIMusic.clip = BackGroundAudioClip[0];
		if(play) 
		{
			if( !GUIMusic.isPlaying )
			{
				GUIMusic.Play();
				GameMusic.Pause();
			}
		}
		else
		{
			GUIMusic.Pause();
		}
	}
	
	public void GameBGMusicPlay( bool play )
	{
		if( !isSoundOn )
		{
			return;
		}
		// Works like GUIBGMusicPlay but uses element 1; with sound off, neither track is started
		// or paused.
		GameMusic.clip = BackGroundAudioClip[1];
		if(play) 
		{
			if( !GameMusic.isPlaying )
			{
				GameMusic.Play();
				GUIMusic.Pause();
			}
		}
		else
		{
			GameMusic.Pause();
		}
	}
}
