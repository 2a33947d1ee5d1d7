/*
 * Writes the saved "highScore", or 0 if unset, into this object's Text once at Start, with no
 * later refresh.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class DisplayHighscore : MonoBehaviour
{
    private Text highscoreText;

    private void Start()
    {
        highscoreText = GetComponent<Text>();
        int highscore = PlayerPrefs.GetInt("highScore", 0);
        highscoreText.text = highscore.ToString();
    }
}
