/*
 * Creates its own five audio sources at startup and switches looping background music between a
 * menu track and a play track whenever the game manager reports a state change. Saved BGM and SFX
 * volumes are read from PlayerPrefs on each state change and on each play call, so a newly saved
 * volume takes effect the next time a clip starts or the state changes. Effects are played by
 * index into sfxClips on three separate sources, so a weapon or player sound does not cut off a
 * general effect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
	public GameManager gameManager;

	public AudioSource playBGMAudioSource;

	public AudioSource mainMenuBGMAudioSource;

	public AudioSource sfxAudioSource;

	public AudioSource sfxWeaponAudioSource;

	public AudioSource sfxPlayerAudioSource;

	public AudioClip[] bgmClips;

	public AudioClip[] sfxClips;

	/// <summary>
	/// Cached by Instance, which runs the FindObjectOfType lookup only while this is null; the
	/// lookup yields null if no SoundManager is in the scene.
	/// </summary>
	private static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}
			return instance;
		}
	}

	private void Awake()
	{
		gameManager = GameManager.Instance;
		// The handler reads the sources assigned just below, so they are created in this same
		// Awake before any later state change can reach it.
		gameManager.OnGameStateChanged += gameManager_OnGameStateChanged;
		mainMenuBGMAudioSource = gameObject.AddComponent<AudioSource>();
		playBGMAudioSource = gameObject.AddComponent<AudioSource>();
		sfxAudioSource = gameObject.AddComponent<AudioSource>();
		sfxWeaponAudioSource = gameObject.AddComponent<AudioSource>();
		sfxPlayerAudioSource = gameObject.AddComponent<AudioSource>();
		sfxWeaponAudioSource.maxDistance = 2f;
		sfxAudioSource.maxDistance = 5f;
		sfxAudioSource.minDistance = 5f;
		// On first run each key is seeded with full volume 1; otherwise the saved value is pushed
		// into the matching UI slider.
		if (PlayerPrefs.HasKey("BGMVolume"))
		{
			UIController.Instance.bgmVolumeSlider.value = PlayerPrefs.GetFloat("BGMVolume");
		}
		else
		{
			PlayerPrefs.SetFloat("BGMVolume", 1f);
		}
		if (PlayerPrefs.HasKey("SFXVolume"))
		{
			UIController.Instance.sfxVolumeSlider.value = PlayerPrefs.GetFloat("SFXVolume");
		}
		else
		{
			PlayerPrefs.SetFloat("SFXVolume", 1f);
		}
	}

	private void gameManager_OnGameStateChanged(GameManager.GameState changedState)
	{
		// The player SFX source is not refreshed here and keeps the volume set by its last play
		// call.
		mainMenuBGMAudioSource.volume = PlayerPrefs.GetFloat("BGMVolume");
		playBGMAudioSource.volume = PlayerPrefs.GetFloat("BGMVolume");
		sfxAudioSource.volume = PlayerPrefs.GetFloat("SFXVolume");
		sfxWeaponAudioSource.volume = PlayerPrefs.GetFloat("SFXVolume");
		switch (changedState)
		{
		case GameManager.GameState.Play:
			// The play track restarts only if it is silent, so a repeated Play state does not
			// restart it from the beginning.
			if (!playBGMAudioSource.isPlaying)
			{
				PlayPlayBGMClip();
			}
			if (mainMenuBGMAudioSource.isPlaying)
			{
				StopAudioSource(mainMenuBGMAudioSource);
			}
			break;
		case GameManager.GameState.Pause:
			// PlayMainMenuBGMClip skips Play when the menu track is already running, so pausing
			// twice does not restart it.
			PlayMainMenuBGMClip();
			if (playBGMAudioSource.isPlaying)
			{
				StopAudioSource(playBGMAudioSource);
			}
			break;
		case GameManager.GameState.Restore:
			if (playBGMAudioSource.isPlaying)
			{
				StopAudioSource(playBGMAudioSource);
			}
			break;
		case GameManager.GameState.Win:
			if (playBGMAudioSource.isPlaying)
			{
				StopAudioSource(playBGMAudioSource);
			}
			// The volume argument of 1 only means "not muted", since any nonzero value gives the
			// saved SFX volume.
			PlaySFXClip((int)SoundClipName.PopUp, false, 1);
			break;
		default:
			// Any other state also silences general and weapon effects before returning to the
			// menu track; the player SFX source is left as is.
			StopAudioSource(sfxWeaponAudioSource);
			StopAudioSource(sfxAudioSource);
			PlayMainMenuBGMClip();
			if (playBGMAudioSource.isPlaying)
			{
				StopAudioSource(playBGMAudioSource);
			}
			break;
		}
	}

	private void PlayMainMenuBGMClip()
	{
		// bgmClips needs at least two entries: index 0 is the menu track here and index 1 the play
		// track below.
		mainMenuBGMAudioSource.clip = bgmClips[0];
		mainMenuBGMAudioSource.volume = PlayerPrefs.GetFloat("BGMVolume");
		mainMenuBGMAudioSource.loop = true;
		if (!mainMenuBGMAudioSource.isPlaying)
		{
			mainMenuBGMAudioSource.Play();
		}
	}

	private void PlayPlayBGMClip()
	{
		playBGMAudioSource.clip = bgmClips[1];
		playBGMAudioSource.volume = PlayerPrefs.GetFloat("BGMVolume");
		playBGMAudioSource.loop = true;
		playBGMAudioSource.Play();
	}

	public void StopAudioSource(AudioSource source)
	{
		source.Stop();
	}

	public void PlaySFXClip(int clipIndex, bool loop, int volume)
	{
		// A volume of 0 mutes the clip; any other value uses the saved SFX volume, halved for
		// Slide, so a saved 0.8 gives 0.4. The index must be within sfxClips, and each call
		// replaces whatever this source was playing.
		sfxAudioSource.clip = sfxClips[clipIndex];
		sfxAudioSource.loop = loop;
		sfxAudioSource.volume = PlayerPrefs.GetFloat("SFXVolume");
		if (volume == 0)
		{
			sfxAudioSource.volume = 0f;
		}
		else if (clipIndex == (int)SoundClipName.Slide)
		{
			sfxAudioSource.volume = PlayerPrefs.GetFloat("SFXVolume") / 2f;
		}
		else
		{
			sfxAudioSource.volume = PlayerPrefs.GetFloat("SFXVolume");
		}
		sfxAudioSource.Play();
	}

	public void PlayWeaponSFXClip(int clipIndex, bool loop, int volume)
	{
		// Same volume rule without the Slide halving, on a separate source so weapon sounds can
		// overlap general effects.
		sfxWeaponAudioSource.clip = sfxClips[clipIndex];
		sfxWeaponAudioSource.loop = loop;
		sfxWeaponAudioSource.volume = PlayerPrefs.GetFloat("SFXVolume");
		if (volume == 0)
		{
			sfxWeaponAudioSource.volume = 0f;
		}
		else
		{
			sfxWeaponAudioSource.volume = PlayerPrefs.GetFloat("SFXVolume");
		}
		sfxWeaponAudioSource.Play();
	}

	public void PlayPlayerSFXClip(int clipIndex, bool loop, int volume)
	{
		sfxPlayerAudioSource.clip = sfxClips[clipIndex];
		sfxPlayerAudioSource.loop = loop;
		sfxPlayerAudioSource.volume = PlayerPrefs.GetFloat("SFXVolume");
		if (volume == 0)
		{
			sfxPlayerAudioSource.volume = 0f;
		}
		else
		{
			sfxPlayerAudioSource.volume = PlayerPrefs.GetFloat("SFXVolume");
		}
		sfxPlayerAudioSource.Play();
	}

	public void StopAllSounds()
	{
		mainMenuBGMAudioSource.Stop();
		playBGMAudioSource.Stop();
		sfxAudioSource.Stop();
		sfxWeaponAudioSource.Stop();
		sfxPlayerAudioSource.Stop();
	}

	/// <summary>
	/// Values are used as indices into sfxClips, so the array order must match this numbering.
	/// </summary>
	public enum SoundClipName
	{
		Slide = 0,
		Tap1 = 1,
		Tap2 = 2,
		Death1 = 3,
		Death2 = 4,
		Spawn = 5,
		Arrow = 6,
		Hit = 7,
		Move = 8,
		Move2 = 9,
		Button = 10,
		Blast1 = 11,
		Blast2 = 12,
		Death3 = 13,
		Death4 = 14,
		Tree1 = 15,
		Tree2 = 16,
		Shuriken = 17,
		Spear = 18,
		Mine = 19,
		MineBeep = 20,
		PopUp = 21,
		End = 22,
		Slot = 23,
		Win = 24
	}
}
