using UnityEngine;

/// <summary>
/// Settings page: music and sound volume sliders and on/off toggles, vibration, guide line,
/// tutorial, hit mode (drag the power bar or press the hit button) and online bots. Every choice
/// is saved in PlayerPrefs under the keys MainMenuUI seeds ("musicON", "soundON", "musicval",
/// "soundval", "VibrationON", "Guideline", "Tutorial", "DragHit", "Bots") and copied into CONTROLLER.
/// The hit-mode objects (HitBtn and the power bar sprites) belong to the game screen.
/// </summary>
public class SettingsScript : MonoBehaviour
{
	public SliderValuePrinter sliderscriptmusic, sliderscriptSound;
	public int musicVal = 50, soundVal = 70;
	public UIToggle MusicOn, MusicOff, SoundOn, SoundOff;
	public UIToggle VibrationOn, VibrationOff, GuideLineOn, GuideLineOff;
	public UIToggle TutorialOn, TutorialOff, DragHitOn, DragHitOff, BotsOn, BotsOff;
	public GameObject VibrationOptn;
	public GameObject guideLineCollider;
	public GameObject HitBtn;
	public UISprite Home;
	public UISprite ScrollBG, ScrollFore, ScrollHit;

	void Update()
	{
		// Slider drags change the volume at once; MainMenuUI saves musicVal/soundVal on close.
		int music = Mathf.RoundToInt(sliderscriptmusic.scrollValue * 100f);
		int sound = Mathf.RoundToInt(sliderscriptSound.scrollValue * 100f);
		if (music != musicVal || sound != soundVal)
		{
			musicVal = music;
			soundVal = sound;
			ApplyVolumes();
		}
	}

	/// <summary>
	/// Reads every setting back from PlayerPrefs into CONTROLLER, the toggles and the sliders.
	/// </summary>
	public void InitTheAudioValues()
	{
		musicVal = PlayerPrefs.GetInt("musicval", 50);
		soundVal = PlayerPrefs.GetInt("soundval", 70);
		CONTROLLER.vibrate = PlayerPrefs.GetInt("VibrationON", 1);
		CONTROLLER.newGuideLine = PlayerPrefs.GetInt("Guideline", 1);
		CONTROLLER.Tutorial = PlayerPrefs.GetInt("Tutorial", 1);
		CONTROLLER.DragHit = PlayerPrefs.GetInt("DragHit", 1);
		CONTROLLER.Bots = PlayerPrefs.GetInt("Bots", 1);
		SetPair(MusicOn, MusicOff, PlayerPrefs.GetInt("musicON", 1) == 1);
		SetPair(SoundOn, SoundOff, PlayerPrefs.GetInt("soundON", 1) == 1);
		SetPair(VibrationOn, VibrationOff, CONTROLLER.vibrate == 1);
		SetPair(GuideLineOn, GuideLineOff, CONTROLLER.newGuideLine == 1);
		SetPair(TutorialOn, TutorialOff, CONTROLLER.Tutorial == 1);
		SetPair(DragHitOn, DragHitOff, CONTROLLER.DragHit == 1);
		SetPair(BotsOn, BotsOff, CONTROLLER.Bots == 1);
		sliderscriptmusic.CustomStart(musicVal);
		sliderscriptSound.CustomStart(soundVal);
		ApplyVolumes();
		ApplyHitMode(false);
	}

	/// <summary>
	/// Toggle buttons of the page, by tag: 0/1 music on/off, 2/3 sound on/off, 4/5 vibration
	/// on/off, 6/7 guide line on/off, 8/9 tutorial on/off, 10/11 hit by dragging / by the hit
	/// button, 12/13 bots on/off.
	/// </summary>
	public void actionsToSettings()
	{
		if (SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		int tag = int.Parse(UICamera.selectedObject.tag);
		int on = tag % 2 == 0 ? 1 : 0;
		switch (tag / 2)
		{
		case 0:
			PlayerPrefs.SetInt("musicON", on);
			SetPair(MusicOn, MusicOff, on == 1);
			ApplyVolumes();
			break;
		case 1:
			PlayerPrefs.SetInt("soundON", on);
			SetPair(SoundOn, SoundOff, on == 1);
			ApplyVolumes();
			break;
		case 2:
			PlayerPrefs.SetInt("VibrationON", on);
			CONTROLLER.vibrate = on;
			SetPair(VibrationOn, VibrationOff, on == 1);
			if (on == 1 && SystemInfo.supportsVibration)
			{
				Handheld.Vibrate();
			}
			break;
		case 3:
			PlayerPrefs.SetInt("Guideline", on);
			CONTROLLER.newGuideLine = on;
			SetPair(GuideLineOn, GuideLineOff, on == 1);
			break;
		case 4:
			PlayerPrefs.SetInt("Tutorial", on);
			CONTROLLER.Tutorial = on;
			setTutorialBtn();
			break;
		case 5:
			PlayerPrefs.SetInt("DragHit", on);
			CONTROLLER.DragHit = on;
			SetPair(DragHitOn, DragHitOff, on == 1);
			ApplyHitMode(true);
			break;
		case 6:
			PlayerPrefs.SetInt("Bots", on);
			CONTROLLER.Bots = on;
			SetPair(BotsOn, BotsOff, on == 1);
			break;
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Shows the saved tutorial choice on the tutorial toggles.
	/// </summary>
	public void setTutorialBtn()
	{
		CONTROLLER.Tutorial = PlayerPrefs.GetInt("Tutorial", 1);
		SetPair(TutorialOn, TutorialOff, CONTROLLER.Tutorial == 1);
	}

	/// <summary>
	/// Volumes go to SoundController as 0..100; a sound switched off plays at 0.
	/// </summary>
	void ApplyVolumes()
	{
		SoundController.bgmVolume = PlayerPrefs.GetInt("musicON", 1) == 1 ? musicVal : 0f;
		SoundController.effectVolume = PlayerPrefs.GetInt("soundON", 1) == 1 ? soundVal : 0f;
		if (SoundController.instance != null)
		{
			SoundController.instance.setBGVolume();
			SoundController.instance.setEffectsVolume();
		}
	}

	/// <summary>
	/// DragHit 1: the power bar is dragged and shows the striker; otherwise a hit button fires
	/// the shot from a filling bar (the same sprites as MainMenuUI uses at game start).
	/// </summary>
	void ApplyHitMode(bool refreshStriker)
	{
		if (CONTROLLER.DragHit == 1)
		{
			HitBtn.SetActive(false);
			ScrollBG.spriteName = "bar";
			ScrollFore.spriteName = "roller";
			if (refreshStriker)
			{
				MainMenuUI.instance.SetTheStrikerHitBar();
			}
		}
		else
		{
			HitBtn.SetActive(true);
			ScrollBG.spriteName = "fillbox";
			ScrollFore.spriteName = "fillboxin";
			ScrollHit.spriteName = "hit";
		}
	}

	/// <summary>
	/// Sets both toggles of an on/off pair. Their radio group is lifted while the values change so
	/// that neither switch undoes the other, as MainMenuUI.CloseTheTutorial does.
	/// </summary>
	static void SetPair(UIToggle onToggle, UIToggle offToggle, bool isOn)
	{
		int onGroup = onToggle.group, offGroup = offToggle.group;
		onToggle.group = 0;
		offToggle.group = 0;
		onToggle.value = isOn;
		offToggle.value = !isOn;
		onToggle.group = onGroup;
		offToggle.group = offGroup;
	}
}
