using UnityEngine;
using UnityEngine.UI;
using System.Collections;



public class jumpControl2 : MonoBehaviour
{
    float screenMidPoint;
    float lowGravity;
    bool gameStart;
    Touch theTouch;
    public bool mobile;
    public Text scoreBoard;
    public Text scoreBoardShadow;
    public int score = 0;
    bool killingStuff;
    private int skin;

    SpriteRenderer thisRenderer;
    soundManager soundScript;
    public ParticleSystem jumpParticles;
    bool flipping;

    Vector3 dir;
    Vector3 pos;

    Instantiator blockScript;

    public bool dead;

    bool stuckLeft;
    bool stuckRight;

    bool attacking;

    CameraShake shakeScript;

    Vector2 jumpForceLeft = new Vector2(-25, 220f);
    Vector2 jumpForceRight = new Vector2(25, 220f);

    Vector3 leftScale = new Vector3(-0.15f, 0.15f, 1f);
    Vector3 rightScale = new Vector3(0.15f, 0.15f, 1f);

    //the number of times we can jump
    int jumpCounter = 2;

    string state = "idle";

    public Sprite[] animationFrames = new Sprite[5];
    Vector3 jumpParticleOffset = new Vector3(0, 0.3f, 0);

    Vector3 initialTouchPos = Vector3.zero;

    Vector3 cameraBounds;

    public bool AUTO_MATE;

    float animationRate = 0.08f;
    float dJumpAnimationRate = 0.08f;
    float flipAnimationRate = 0.1f;
    float deathSpin = 350f;

    public GameObject skyParticles1;

    Rigidbody2D rigidBody;
  

    void Start()
    {
        skyParticles1.SetActive(false);
        // The division is done on integers before the float conversion, so a 1081-pixel width
        // gives 540.
        screenMidPoint = Screen.currentResolution.width / 2;

        shakeScript = Camera.main.GetComponent<CameraShake>();
        blockScript = FindObjectOfType<Instantiator>();
        //setting the starting game time
        Time.timeScale = 1.6f;


        // Every platform except the Windows player and editor counts as mobile, so the mouse is
        // read only there, while touch is read everywhere.
        if (Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WindowsEditor)
        {
            mobile = true;
        }

        //pulling the relevant components
        thisRenderer = GetComponent<SpriteRenderer>();
        soundScript = FindObjectOfType<soundManager>();

        //setting the sorting layer for the particles
        jumpParticles.GetComponent<Renderer>().sortingLayerName = "particles";

        transform.localScale = rightScale;

        //-------------------------------Pulling the array of sprites from the folder-------------------------------------
        string skinToPull = PlayerPrefs.GetString("charSkin", "Ninja Willow");
        // This replaces the inspector array, and the attack reads indices up to 7, so each skin
        // folder needs at least eight sprites.
        animationFrames = Resources.LoadAll<Sprite>("Skins/" + skinToPull);
        thisRenderer.sprite = animationFrames[0];
        //------------------------------------


        //Getting the reference for the character's rigidbody
        rigidBody = GetComponent<Rigidbody2D>();

        //getting the edges of our camera.
        cameraBounds.x = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, Camera.main.nearClipPlane)).x;
        // The x field holds the world x of the left screen edge, and the y field holds the world x
        // of the right edge, not a height.
        cameraBounds.y = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0)).x;

        if (AUTO_MATE)
        { 
            StartCoroutine(Automation());
        }


    }

    // Update is called once per frame
    void Update()
    {

        //calling our mobile click function
        TouchCheck();
        if (!mobile)
        {
            //calling our testing function
            MouseCheck();
        }




        ScreenCheck();


    }

    private void FixedUpdate()
    {
        // Pins the body back to z = 0 whenever anything moves it off the plane.
        if (this.transform.position.z > 0 || this.transform.position.z < 0)
        {
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0);
        }
    }
    /// <summary>
    /// Test driver that disables the box collider so its triggers stop firing. Its 500 rounds of
    /// two 0.1 s waits last 100 scaled seconds.
    /// </summary>
    IEnumerator Automation()
    {
        int loop = 0;

        //turning off the collider
        GetComponent<BoxCollider2D>().enabled = false;

        //marking the game as started
        if (!gameStart)
        {
            gameStart = true;

        }

        while (loop < 500)
        {
            JumpLeft();
            // WaitForSeconds uses scaled time, so at the 1.6 time scale set in Start each 0.1 s
            // wait is about 0.06 s real.
            yield return new WaitForSeconds(0.1f);
            JumpRight();
            yield return new WaitForSeconds(0.1f);
            loop++;
        }
    }


    void TouchCheck()
    {

        // Frames with more than one touch are ignored entirely, and only a lone touch in its Began
        // phase jumps.
        if (Input.touchCount != 1)
        {
            return;
        }

        //if the player is dead, stop here
        if (dead)
        {
            return;
        }
        theTouch = Input.GetTouch(0);

        //if we are not in the middle of the killing combat animation
        if (!killingStuff)
        {
            //send the jump in the left or right direction based on the touch
            if (theTouch.position.x < screenMidPoint && theTouch.phase == TouchPhase.Began)
            {

                JumpLeft();
            }

            else if (theTouch.position.x >= screenMidPoint && theTouch.phase == TouchPhase.Began)
            {
                JumpRight();

            }
        }

        //marking the game as started
        if (!gameStart)
        {
            gameStart = true;

        }
    }

    //Checking for left and right clicks
    void MouseCheck()
    {
        //if nothing is pressed, there is no point moving forward
        if (!Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(1))
        {
            return;
        }

        //if the player is dead, stop here
        if (dead)
        {
            return;
        }

        // The left button wins if both buttons go down in the same frame.
        if (Input.GetMouseButtonDown(0))
        {
            JumpLeft();
        }

        else if (Input.GetMouseButtonDown(1))
        {
            JumpRight();
        }

        //marking the game as started
        if (!gameStart)
        {
            gameStart = true;

        }
    }


    IEnumerator PlayAnimations(string animationToPlay)
    {


        switch (animationToPlay)
        {
            case "idle":

                thisRenderer.sprite = animationFrames[0];
                break;
                

            case "jump":
                thisRenderer.sprite = animationFrames[1];
                break;


            case "doubleJump":

                thisRenderer.sprite = animationFrames[2];
                break;

            case "attack":



                //random chance of resetting the rotation before firing the combat animation
                int rng = Random.Range(0, 2);
                // Random.Range on ints excludes the upper bound, so this is a 50% chance.
                if (rng == 1)
                {
                    rigidBody.angularVelocity = 0;
                    transform.eulerAngles = Vector3.zero;
                }


                //putting the attack frames into a for loop
                for (int i = 3; i < 8; i++)
                {
                    thisRenderer.sprite = animationFrames[i];
                    yield return new WaitForSeconds(animationRate);
                }


                //wait a little bit at the end to simulate the calm before the storm
                yield return new WaitForSeconds(0.3f);

                //now loop back to the first jump frame
                thisRenderer.sprite = animationFrames[1];
                // Jumps skip their animation while this is true, so only another enemy hit
                // restarts the attack.
                attacking = false;
                break;






            default:
                thisRenderer.sprite = animationFrames[0];
                break;



        }

        yield return new WaitForFixedUpdate();




    }

    void FireJumpParticle(Vector3 pos)
    {
        jumpParticles.transform.position = pos - jumpParticleOffset;
        jumpParticles.Play();
    }

    //Handling the jump forces


    void JumpLeft()
    {

        if (dead)
        {
            return;
        }
        if (stuckLeft)
        {
            return;
        }

        if (jumpCounter <= 0)
        {
            return;
        }

        // Makes deathSpin negative on a left jump, so the spin below runs at +350 and a later
        // death spins at -350, opposite to that flip.
        if (deathSpin > 0)
        {
            deathSpin *= -1;
        }



        // Velocity is cleared first so every jump gets the same push whatever speed the body had.
        rigidBody.velocity = Vector2.zero;
        rigidBody.AddForce(jumpForceLeft);
        // Any gravity scale below 1 is raised to 1, and higher scales are kept.
        if (rigidBody.gravityScale < 1)
        {
            rigidBody.gravityScale = 1;
        }

        transform.localScale = leftScale;


        //only adding animation when it is the first jump
        if(jumpCounter == 2 && !attacking)
        {
            // The integer range gives 1 to 3, so one jump in three stays upright on the jump frame
            // and two in three spin on the doubleJump frame.
            switch (Random.Range(1, 4))
            {
                case 1:
                    rigidBody.angularVelocity = 0;
                    transform.eulerAngles = Vector3.zero;
                    // Stopping by name halts only coroutines started by name, so every start of
                    // PlayAnimations here uses the string form too.
                    StopCoroutine("PlayAnimations");
                    StartCoroutine("PlayAnimations", "jump");
                    break;

                case 2:
                    StopCoroutine("PlayAnimations");
                    StartCoroutine("PlayAnimations", "doubleJump");
                    rigidBody.angularVelocity = deathSpin * -1;
                    

                    break;

                case 3:
                    StopCoroutine("PlayAnimations");
                    StartCoroutine("PlayAnimations", "doubleJump");
                    rigidBody.angularVelocity = deathSpin * -1;

                    break;

                default:
                    break;

            }
        }
        

        //others
        FireJumpParticle(transform.position);
        soundScript.PlayJump();
    }
    void JumpRight()
    {


        if (dead)
        {
            return;
        }
        if (stuckRight)
        {
            return;
        }

        if (jumpCounter <= 0)
        {
            return;
        }

        if (deathSpin < 0)
        {
            deathSpin *= -1;
        }


        rigidBody.velocity = Vector2.zero;
        rigidBody.AddForce(jumpForceRight);
        if (rigidBody.gravityScale < 1)
        {
            rigidBody.gravityScale = 1;
        }

        transform.localScale = rightScale;


        //adding some randomness to the jumps
        if (jumpCounter == 2 && !attacking)
        {
            switch (Random.Range(1, 4))
            {
                case 1:
                    rigidBody.angularVelocity = 0;
                    transform.eulerAngles = Vector3.zero;
                    StopCoroutine("PlayAnimations");
                    StartCoroutine("PlayAnimations", "jump");
                    break;

                case 2:
                    StopCoroutine("PlayAnimations");
                    StartCoroutine("PlayAnimations", "doubleJump");
                    rigidBody.angularVelocity = deathSpin * -1;


                    break;

                case 3:
                    StopCoroutine("PlayAnimations");
                    StartCoroutine("PlayAnimations", "doubleJump");
                    rigidBody.angularVelocity = deathSpin * -1;

                    break;

                default:
                    break;

            }
        }


        //others
        FireJumpParticle(transform.position);
        soundScript.PlayJump();
    }

    void Death()
    {

        rigidBody.velocity = new Vector2(0, -5f);
        rigidBody.angularVelocity = deathSpin;
        dead = true;
    }


    void ScreenCheck()
    {
        //checking the left-right edges
        if (transform.position.x < cameraBounds.x || transform.position.x > cameraBounds.y)
        {
            // Past either edge the horizontal velocity points back inward, even while still outside.
            Vector2 newVelocity = rigidBody.velocity;
            newVelocity.x = Mathf.Abs(newVelocity.x) * (transform.position.x < cameraBounds.x ? 1 : -1);
            rigidBody.velocity = newVelocity;
        }
    }

    void OnTriggerEnter2D(Collider2D trigEnter)
    {

        if (trigEnter.CompareTag("blockPoint"))
        {
            // Disabling the gap's collider lets each gap score only once.
            trigEnter.gameObject.GetComponent<Collider2D>().enabled = false;
            score++;

            scoreBoard.text = score.ToString();
            scoreBoardShadow.text = score.ToString();

            //Play the point sound from SoundManager
            soundScript.PlayCoin();

            //at a certain point we turn on the sky jelly fish
            if (score >= 50)
            {
                if (!skyParticles1.activeSelf)
                {
                    skyParticles1.SetActive(true);
                }
            }

        }


        if (trigEnter.CompareTag("platform") || trigEnter.CompareTag("spikes"))
        {
            // This guard limits the shake, the sound and the death to the first hit.
            if (!dead)
            {
                shakeScript.DoShake();
                soundScript.PlayPunch();
                Death();

            }

        }


        //in this case we hit an enemy
        if (trigEnter.CompareTag("enemy1"))
        {

            StopCoroutine("PlayAnimations");
            StartCoroutine("PlayAnimations", "attack");
            soundScript.PlayAttack();
            attacking = true;
            Destroy(trigEnter.gameObject);
            score++;
            scoreBoard.text = score.ToString();
            scoreBoardShadow.text = score.ToString();

        }
    }
}
