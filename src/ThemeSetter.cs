/*
 * Applies the selected theme to the main camera and four background sprite renderers, once at
 * Start and again each time OnNewThemeSelected fires.
 */
using UnityEngine;

public class ThemeSetter : MonoBehaviour
{
    [SerializeField] private CharactersAndThemes characterAndThemes;
    [Header("Components")]
    [SerializeField] private SpriteRenderer backgroundGradient, layer1Background, layer2Background, layer3Background;

    void Start()
    {
        Theme theme = characterAndThemes.selectedTheme;

        SetTheme(theme);
        // The current theme is applied directly above, because the handler only runs on later
        // selections.
        characterAndThemes.OnNewThemeSelected += SetTheme;

    }

    void OnDestroy ()
    {
        // Unsubscribing keeps the event from calling SetTheme on a destroyed object.
        characterAndThemes.OnNewThemeSelected -= SetTheme;
    }

    public void SetTheme(Theme theme)
    {
        Camera.main.backgroundColor = theme.backgroundColor;

        // The gradient takes only a sprite, while each layer also takes a tint color.
        backgroundGradient.sprite = theme.backgroundGradient;
        layer1Background.sprite = theme.layer1Background;
        layer1Background.color = theme.layer1BackgroundColor;
        layer2Background.sprite = theme.layer2Background;
        layer2Background.color = theme.layer2BackgroundColor;
        layer3Background.sprite = theme.layer3Background;
        layer3Background.color = theme.layer3BackgroundColor;
    }
}
