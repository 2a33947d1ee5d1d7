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

	/// <summary>
	/// Needs a menuSFX object in the scene; restores saved toggles, with 1 meaning on and on as the
	/// default.
	/// </summary>
	private void Awake()
	{
		menuSFX = Object.FindObjectOfType<menuSFX>().GetComponent<AudioSource>();

		bool flag = PlayerPrefs.GetInt("musicOn", 1) == 1;
		musicOn.enabled = flag;
		musicOff.enabled = !flag;

		bool flag2 = PlayerPrefs.GetInt("SFXOn", 1) == 1;
		soundOn.enabled = flag2;
		soundOff.enabled = !flag2;
		menuSFX.mute = !flag2;
	}

	public void SFXsettings()
	{
		int num = PlayerPrefs.GetInt("SFXOn", 1);
		// Flips the stored value, so any value other than 1 becomes 1.
		num = ((num != 1) ? 1 : 0);
		PlayerPrefs.SetInt("SFXOn", num);

		bool flag = (num == 1);
		soundOn.enabled = flag;
		soundOff.enabled = !flag;
		menuSFX.mute = !flag;

		if (flag)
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
		int num = PlayerPrefs.GetInt("musicOn", 1);
		num = ((num != 1) ? 1 : 0);
		// Clears deadDead on the second track before the saved value changes.
		if (bgmManager.instance.BGM2)
		{
			bgmManager.instance.BGM2.GetComponent<bgmShuffle>().deadDead = false;
		}
		PlayerPrefs.SetInt("musicOn", num);

		bool flag = num == 1;
		// Either track may be absent, so each is muted only if assigned.
		if (bgmManager.instance.BGM)
		{
			bgmManager.instance.BGM.mute = !flag;
		}
		if (bgmManager.instance.BGM2)
		{
			bgmManager.instance.BGM2.mute = !flag;
		}
		this.musicOn.enabled = flag;
		this.musicOff.enabled = (!flag);

		if (flag)
		{
			AnalyticsManager.LogClick("Settings - Music Unmuted");
		}
		else
		{
			AnalyticsManager.LogClick("Settings - Music Muted");
		}
	}
}
