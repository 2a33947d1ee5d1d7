using UnityEngine;

public class trashCollector : MonoBehaviour
{
    public static trashCollector instance;
    //called once the game over screen has saved the run
    public System.Action OnPlayerDeath;

    [SerializeField] private gameOverScreen gameOver;

    private void Awake()
    {
        instance = this;
    }

    private void OnTriggerEnter2D(Collider2D trigEnter)
    {
        //platforms left below the camera are removed, so the Instantiator can spawn new ones
        if (trigEnter.CompareTag("platform"))
        {
            Destroy(trigEnter.gameObject);
            FindObjectOfType<Instantiator>().blockCount -= 1;
            return;
        }

        //the player fell below the camera: the run is over
        jumpControl2 player = trigEnter.GetComponent<jumpControl2>();
        if (player != null)
        {
            //a fallen player jumps no more
            player.dead = true;
            gameOver.ShowInterstitial(player.score, OnPlayerDeath);
        }
    }
}
