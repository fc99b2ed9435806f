using UnityEngine;

/// <summary>
/// Plays the game's sounds: the button click, effects by index (1 coin lands, 3 pocket, 4 coin hit,
/// 5 board hit, 6 result) and the looping soundtrack. Volumes are 0..100, set by the settings
/// (MainMenuUI, SettingsScript) in bgmVolume/effectVolume and applied by setBGVolume/setEffectsVolume.
/// </summary>
public class SoundController : MonoBehaviour
{
	public static SoundController instance;

	public static float bgmVolume;
	public static float effectVolume;

	public AudioSource bgSource;
	public AudioSource effectSource;
	public AudioClip buttonClip;
	public AudioClip[] soundEffects;
	public AudioClip[] soundtracks;

	private void Awake()
	{
		instance = this;
		if (bgSource == null || bgSource == effectSource)
		{
			bgSource = gameObject.AddComponent<AudioSource>();
		}
		if (effectSource == null)
		{
			effectSource = gameObject.AddComponent<AudioSource>();
		}
		bgSource.playOnAwake = false;
		bgSource.loop = true;
		effectSource.playOnAwake = false;
	}

	// Volumes set before this object existed are applied now.
	private void Start()
	{
		setBGVolume();
		setEffectsVolume();
	}

	public void setBGVolume()
	{
		bgSource.volume = Mathf.Clamp01(bgmVolume / 100f);
	}

	public void setEffectsVolume()
	{
		effectSource.volume = Mathf.Clamp01(effectVolume / 100f);
	}

	public void playButtonSnd()
	{
		PlayEffect(buttonClip);
	}

	public void PlaySound(int index)
	{
		if (soundEffects != null && index >= 0 && index < soundEffects.Length)
		{
			PlayEffect(soundEffects[index]);
		}
	}

	public void SetGameSoundtrack(int index)
	{
		if (soundtracks == null || index < 0 || index >= soundtracks.Length)
		{
			return;
		}
		if (bgSource.clip != soundtracks[index] || !bgSource.isPlaying)
		{
			bgSource.clip = soundtracks[index];
			bgSource.Play();
		}
	}

	public void StopTheGameSound()
	{
		bgSource.Stop();
	}

	private void PlayEffect(AudioClip clip)
	{
		if (clip != null && effectSource.volume > 0f)
		{
			effectSource.PlayOneShot(clip, effectSource.volume);
		}
	}
}
