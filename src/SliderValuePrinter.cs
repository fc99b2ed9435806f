using UnityEngine;

/// <summary>
/// Keeps a slider's value (0..1 in scrollValue) and prints it. Used for the striker power bar
/// (GameController.SliderScript / sliderVal), whose value is also published in HitpowerValue,
/// and for the music and sound sliders of the settings page, which only print their value.
/// </summary>
public class SliderValuePrinter : MonoBehaviour
{
	// Power of the last hit-power slider change, 0..1 (the guide line scales it by 10, the
	// tutorial animation by 100).
	public static float HitpowerValue;

	public UIProgressBar slider;
	public UILabel valueLabel;
	public float scrollValue;

	void Awake()
	{
		if (slider != null)
		{
			scrollValue = slider.value;
		}
	}

	/// <summary>
	/// Sets the slider from a percentage (0..100), as the preferences and the tutorial store it.
	/// </summary>
	public void CustomStart(float percent)
	{
		scrollValue = Mathf.Clamp01(percent / 100f);
		if (slider != null)
		{
			slider.value = scrollValue;
		}
		ValueChanged();
	}

	void Update()
	{
		// The player drags the slider: take its value over.
		if (slider != null && !Mathf.Approximately(slider.value, scrollValue))
		{
			scrollValue = slider.value;
			ValueChanged();
		}
	}

	void ValueChanged()
	{
		SettingsScript settings = MainMenuUI.instance != null ? MainMenuUI.instance.settingScript : null;
		if (settings == null || (this != settings.sliderscriptmusic && this != settings.sliderscriptSound))
		{
			DisplayValuePower();
		}
		else if (valueLabel != null)
		{
			valueLabel.text = Mathf.RoundToInt(scrollValue * 100f).ToString();
		}
	}

	/// <summary>
	/// Publishes and prints the current hit power.
	/// </summary>
	public void DisplayValuePower()
	{
		HitpowerValue = scrollValue;
		if (valueLabel != null)
		{
			valueLabel.text = Mathf.RoundToInt(scrollValue * 100f).ToString();
		}
	}
}
