/*
 * Holds the character and theme lists as a ScriptableObject asset and resolves which of each is
 * selected. Name lookups (name to entry, name to list position) are built lazily or in Awake, and
 * Awake also gives every character and theme a back-reference to this asset. The selected
 * character is saved in PlayerPrefs by name and the selected theme by list index. Either one falls
 * back to the first list entry, rewriting the saved key, when the saved entry is locked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "CharactersAndThemes", menuName = "Nerd/Hop Hop Ninja/Characters And Themes")]
public class CharactersAndThemes : ScriptableObject
{
	public List<Character> allCharacters = new List<Character>();

	public Dictionary<string, Character> characterDictionary = new Dictionary<string, Character>();

	public List<Theme> allThemes = new List<Theme>();

	public Dictionary<string, Theme> themeDictionary = new Dictionary<string, Theme>();

	private Dictionary<string, int> _characterIndex;

	public Action<Character> OnNewCharacterSelected;

	private Dictionary<string, int> _themeIndex;

	public Action<Theme> OnNewThemeSelected;

	public Dictionary<string, int> characterIndex
	{
		get
		{
			// The cache is rebuilt whenever it is empty, so an empty allCharacters list rebuilds
			// it on every access, and duplicate names make Add throw.
			if (_characterIndex == null || _characterIndex.Count == 0)
			{
				_characterIndex = new Dictionary<string, int>();
				for (int i = 0; i < allCharacters.Count; i++)
				{
					_characterIndex.Add(allCharacters[i].name, i);
				}
			}
			return _characterIndex;
		}
	}

	public Character selectedCharacter
	{
		get
		{
			// The lookup goes from name to index to entry, so a saved name not in the list throws
			// instead of falling back.
			Character character = allCharacters[characterIndex[PlayerPrefs.GetString("charSkin", "Ninja Willow")]];
			if (!character.unlocked)
			{
				PlayerPrefs.SetString("charSkin", "Ninja Willow");
				character = allCharacters[0];
			}
			return character;
		}
	}

	public Dictionary<string, int> themeIndex
	{
		get
		{
			if (_themeIndex == null || _themeIndex.Count == 0)
			{
				_themeIndex = new Dictionary<string, int>();
				for (int i = 0; i < allThemes.Count; i++)
				{
					_themeIndex.Add(allThemes[i].name, i);
				}
			}
			return _themeIndex;
		}
	}

	public Theme selectedTheme
	{
		get
		{
			Theme theme = allThemes[PlayerPrefs.GetInt("Active_Theme_Index", 0)];
			if (!theme.unlocked)
			{
				PlayerPrefs.SetInt("Active_Theme_Index", 0);
				theme = allThemes[0];
			}
			return theme;
		}
	}

	private void Awake()
	{
		foreach (Character character in allCharacters)
		{
			character.charactersAndThemes = this;
		}
		foreach (Theme theme in allThemes)
		{
			theme.charactersAndThemes = this;
		}
		if (characterDictionary == null || characterDictionary.Count == 0)
		{
			characterDictionary = new Dictionary<string, Character>();
			foreach (Character character in allCharacters)
			{
				characterDictionary.Add(character.name, character);
			}
		}
		if (themeDictionary == null || themeDictionary.Count == 0)
		{
			themeDictionary = new Dictionary<string, Theme>();
			foreach (Theme theme in allThemes)
			{
				themeDictionary.Add(theme.name, theme);
			}
		}
	}
}
