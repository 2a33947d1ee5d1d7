using UnityEngine;

public class Character : ScriptableObject
{
	[HideInInspector]
	public CharactersAndThemes charactersAndThemes;

	public int price;

	public Sprite firstFrame;

	public Sprite storeIcon;

	/// <summary>
	/// Saved as "<name>_unlocked" = 1.
	/// </summary>
	public bool unlocked
	{
		get { return PlayerPrefs.GetInt(name + "_unlocked", 0) == 1; }
	}

	public bool selected
	{
		get { return charactersAndThemes.selectedCharacter == this; }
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
		//the next run loads this skin
		PlayerPrefs.SetString("charSkin", name);
		charactersAndThemes.OnNewCharacterSelected?.Invoke(this);
	}
}
