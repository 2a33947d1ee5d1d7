/*
 * Plays a looping sprite animation on a UI Image, starting at a random frame and advancing one
 * frame every animRate seconds, wrapping to frame 0 after the last.
 */
using UnityEngine.UI;
using UnityEngine;

public class endScreenSamurai : MonoBehaviour
{
    public Sprite[] animFrames = new Sprite[9];
    private int frame = 0;
    private float animRate = 0.15f;
    private Image rend;


    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Image>();
        frame = Random.Range(0, animFrames.Length);
        InvokeRepeating("Animate", 0.01f, animRate);
    }

    private void Animate() {
        rend.sprite = animFrames[frame];
        frame++;
        if (frame >= animFrames.Length)
            frame = 0;
    }
}
