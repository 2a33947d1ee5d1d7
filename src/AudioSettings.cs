/*
 * Drives the settings screen's sound-effect and music toggles, saving each as a 0/1 int in
 * PlayerPrefs where a missing key counts as on. Awake reads both keys to show the matching on/off
 * image pair and to mute the menu effects source. SFXsettings and MusicSettings each flip their
 * key, refresh the images, apply the mute and log the new state. Music muting goes through the
 * shared bgmManager instance's BGM and BGM2 sources, each only when present.
 */
using Nerd.Analytics;
using UnityEngine;
using UnityEngine.UI;

public class AudioSettings : MonoBehaviour
{
	[SerializeField]
	private Image soundOn;

	[SerializeField]
	private Image soundOff;

	[SerializeField]
	private Image musicOn;

	[SerializeField]
	private Image musicOff;

	private AudioSource menuSFX;

	private void Awake()
	{
		menuSFX = FindObjectOfType<menuSFX>().GetComponent<AudioSource>();

		bool musicIsOn = PlayerPrefs.GetInt("musicOn", 1) == 1;
		musicOn.enabled = musicIsOn;
		musicOff.enabled = !musicIsOn;

		bool soundIsOn = PlayerPrefs.GetInt("SFXOn", 1) == 1;
		soundOn.enabled = soundIsOn;
		soundOff.enabled = !soundIsOn;
		menuSFX.mute = !soundIsOn;
	}

	public void SFXsettings()
	{
		int sfxOn = PlayerPrefs.GetInt("SFXOn", 1);
		// Only 1 becomes 0; any other stored value becomes 1, so an odd value such as 2 toggles to
		// on.
		sfxOn = sfxOn != 1 ? 1 : 0;
		PlayerPrefs.SetInt("SFXOn", sfxOn);

		bool soundIsOn = sfxOn == 1;
		soundOn.enabled = soundIsOn;
		soundOff.enabled = !soundIsOn;
		menuSFX.mute = !soundIsOn;

		if (soundIsOn)
		{
			AnalyticsManager.LogClick("Settings - SFX Unmuted");
		}
		else
		{
			AnalyticsManager.LogClick("Settings - SFX Muted");
		}
	}

	public void MusicSettings()
	{
		int musicOnValue = PlayerPrefs.GetInt("musicOn", 1);
		musicOnValue = musicOnValue != 1 ? 1 : 0;
		if (bgmManager.instance.BGM2)
		{
			bgmManager.instance.BGM2.GetComponent<bgmShuffle>().deadDead = false;
		}
		PlayerPrefs.SetInt("musicOn", musicOnValue);

		bool musicIsOn = musicOnValue == 1;
		if (bgmManager.instance.BGM)
		{
			bgmManager.instance.BGM.mute = !musicIsOn;
		}
		if (bgmManager.instance.BGM2)
		{
			bgmManager.instance.BGM2.mute = !musicIsOn;
		}
		musicOn.enabled = musicIsOn;
		musicOff.enabled = !musicIsOn;

		if (musicIsOn)
		{
			AnalyticsManager.LogClick("Settings - Music Unmuted");
		}
		else
		{
			AnalyticsManager.LogClick("Settings - Music Muted");
		}
	}
}
