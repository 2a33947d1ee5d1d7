using UnityEngine;

public class Theme : ScriptableObject
{
	[HideInInspector]
	public CharactersAndThemes charactersAndThemes;

	public int price;

	public Sprite storeSprite;

	[Header("Background")]
	public Color backgroundColor;
	public Sprite backgroundGradient;
	public Sprite layer1Background;
	public Color layer1BackgroundColor;
	public Sprite layer2Background;
	public Color layer2BackgroundColor;
	public Sprite layer3Background;
	public Color layer3BackgroundColor;

	/// <summary>
	/// Saved as "<name>_unlocked" = 1.
	/// </summary>
	public bool unlocked
	{
		get { return PlayerPrefs.GetInt(name + "_unlocked", 0) == 1; }
	}

	public bool selected
	{
		get { return charactersAndThemes.selectedTheme == this; }
	}

	/// <summary>
	/// Unlocking spends nothing: the all-time hops are a running total.
	/// </summary>
	public void Unlock()
	{
		PlayerPrefs.SetInt(name + "_unlocked", 1);
	}

	public void Select()
	{
		//the theme is saved by its position in the catalogue
		PlayerPrefs.SetInt("Active_Theme_Index", charactersAndThemes.themeIndex[name]);
		charactersAndThemes.OnNewThemeSelected?.Invoke(this);
	}
}
