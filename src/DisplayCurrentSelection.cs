/*
 * Shows the name of the current character or theme in the Text on the same object. The character
 * name is read from the "charSkin" PlayerPrefs key, falling back to "Ninja Willow".
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class DisplayCurrentSelection : MonoBehaviour {
	private Text itemNameText;

	[SerializeField]
	private CharactersAndThemes charactersAndThemes;

	private void Start() 
	{
		itemNameText = GetComponent<Text>();
		DisplaySelectedCharacter();
	}

	public void DisplaySelectedCharacter() 
	{
		itemNameText.text = PlayerPrefs.GetString("charSkin", "Ninja Willow");
	}

	public void DisplaySelectedTheme() 
	{
		// The theme name comes from the shared CharactersAndThemes object rather than PlayerPrefs.
		Theme theme = charactersAndThemes.selectedTheme;
		itemNameText.text = theme.name;
	}
}
