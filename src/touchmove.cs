/*
 * Handles touch input for the ride, keeps a pool of spawned clones and ends the game. While
 * bglooper.gamestart is true, Update tilts the ride by its vertical speed. Once the component's
 * timer passes 0.2 s and flight is off, it turns the first touch into downward drags, up-swipe
 * jumps and down-swipe slams, and restores gravity on landing. A drag while the ride is below -3
 * calls gameover, which stops the game, plays effects and opens either the key menu or the
 * game-over screen. load and findindex place clones into the first empty slot of the 100-entry
 * enemy array.
 */
using UnityEngine;
using System.Collections.Generic;

public class touchmove : MonoBehaviour {
    private Vector3 fp;
    private Vector3 lp;
    private float dragDistance;
    public GameObject[] enemy;
    public GameObject ride;
    public GameObject y;
    private List<Vector3> touchPositions = new List<Vector3>();
    public bglooper spw;
    /// <summary>
    /// This field is static, so the last slot index is shared by every instance; it is -1 when the
    /// pool was full.
    /// </summary>
    public static int ball;
    public Vector3 x;
    public move jmp;
    public bool playonce=true;
    public Vector3 [] val;
    private AudioSource splash;
    private AudioSource underwater;
    public AudioSource blast;
    public AudioSource coinsound;
    public AudioSource powerupsound;
    public bglooper bg;
    public float jumpHeight;
    public float posy;
    public bool setjump=false;
    public float minSwipeDistY;
    public float minSwipeDistX;
    public bool upfloat;
    public bool nowfloat;
    private Vector2 startPos;
    public Vector3 dgravity;
    public Vector3 ugravity;
    public Vector3 dvelocity;
    public Vector3 uvelocity;
    public float dmaxvelocity;
    public float ridey;
    public bool fly=false;
    public float timer=0;

    // Use this for initialization
	void Start () {
        // Only the object named ride takes its sounds from its own AudioSources, at indexes 0, 1,
        // 3, 4 and 5, so it needs at least six; other objects keep their inspector values.
        if (gameObject.name == "ride")
        {
            AudioSource[] sounds = GetComponents<AudioSource>();
            underwater = sounds[0];
            splash = sounds[1];
            blast = sounds[3];
            coinsound = sounds[4];
            powerupsound = sounds[5];
        }
		bg=GameObject.Find ("watr").GetComponent<bglooper> ();
        jmp = GetComponent<move>();
        enemy = new GameObject[100];
        val = new Vector3[2];
        ride = GameObject.Find("ride");
        posy = ride.transform.position.y;
        // val holds copies of the inspector's down and up velocities as they were at start.
        val[0] = dvelocity;
        val[1] = uvelocity;
	}
	
    /// <summary>
    /// Clones the scene object named s into the first free pool slot, one spriteWidth ahead of the
    /// ride at the ride's height; with no free slot, nothing spawns. Start does not assign spw.
    /// </summary>
    void load(string s)
    {
        ball = findindex(enemy);
        x = new Vector3(ride.transform.position.x + spw.spriteWidth, ride.transform.position.y, 0);
        if (ball!=-1)
        {
            enemy[ball] = Instantiate(GameObject.Find(s), x, GameObject.Find(s).transform.rotation)as GameObject;
        }
    }

    /// <summary>
    /// Scans the first 100 slots in order; destroyed objects compare equal to null in Unity, so
    /// their slots are reused.
    /// </summary>
    public int findindex(GameObject[] enemy)
    {
        for (int i=0; i < 100; i++)
        {
            if (enemy[i]==null)
            {
              return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Setting gamestart to false stops this Update and powerup_timer's drain; the collider is
    /// disabled last so no further collisions reach the ride.
    /// </summary>
    void gameover()
    {
        blast.Play();
        GameObject.Find("Main Camera").GetComponent<AudioSource>().Pause();
        GetComponent<move>().load("Explodable", transform.position.y, transform.position.x);
        GetComponent<move>().load("Explosion_06",transform.position.y,transform.position.x); 
        bg.gamestart = false;
        GameObject.Find("ride").GetComponent<SpriteRenderer>().sprite = null;
        // If the stored key count reaches the cost at the current played index, the key menu and
        // its controls are shown by scaling them to 1; otherwise guiloader shows game over.
        if (PlayerPrefs.GetInt("key") >= GameObject.Find("watr").GetComponent<keyloader>().keyvalue[GameObject.Find("watr").GetComponent<keyloader>().played])
        {
            Debug.Log(PlayerPrefs.GetInt("key"));
            GameObject.Find("watr").GetComponent<keyloader>().keymenu = true;
            GameObject.Find("Keymenu").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("Panel").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("close").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("keybutton").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("playagain").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("multiplier").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("texttimer").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        else
        {
            GameObject.Find("watr").GetComponent<guiloader>().gameover = true;
        }
       GetComponent<PolygonCollider2D>().enabled = false;
    }
	
    void Update()
    {  
        if (bg.gamestart)
        {
            Vector3 vel = ride.GetComponent<Rigidbody2D>().velocity;

            // Tilt follows vertical speed: a vel.y of -5 gives -10 degrees.
            ride.gameObject.transform.eulerAngles = new Vector3(0, 0, vel.y * 2);
            timer += Time.deltaTime;
            // timer is never reset here, so after the first 0.2 s only flight blocks input.
            if (timer>=.2 && bg.gamestart==true && fly==false)
            {
                // Landing after a jump, once the ride falls back below 1.9: normal gravity comes
                // back and speed is capped, so the splash keeps no extra jump speed.
                if (transform.position.y <= 1.9 && setjump && GetComponent<Rigidbody2D>().velocity.y < 0)
                {
                    splash.Play();
                    setjump = false;
                    GetComponent<Rigidbody2D>().gravityScale = 1;
                    GetComponent<Rigidbody2D>().velocity = Vector2.ClampMagnitude(GetComponent<Rigidbody2D>().velocity, GetComponent<velocity>().maxvelocity);
                }
                // Only the first touch is read.
                if (Input.touchCount > 0) {
                    var touch = Input.touches[0];
                    switch (touch.phase)
                    {
                        // Record initial touch position.
                        case TouchPhase.Began:
                            startPos = touch.position;
                            break;
                        case TouchPhase.Moved:
                            if (gameObject.transform.position.y >= -3)
                            {
                                // A drag adds a continuous downward force on every frame it moves,
                                // until the ride drops below -3, which ends the game.
                                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -55));
                            }
                            else
                            {
                                gameover();
                            }
                            break;
                        // Report that a direction has been chosen when the
                        // finger is lifted.
                        case TouchPhase.Ended:
                            // Only the vertical part counts; for example, a start of 300 and an
                            // end of 420 pixels give 120, which is a swipe if minSwipeDistY is 50.
                            float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;

                            if (swipeDistVertical > minSwipeDistY)
                            {
                                float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
                                if (swipeValue > 0) //up swipe
                                {
                                    // Jumps only from y 0.9 or above and not mid-jump; setjump
                                    // then arms the landing check above.
                                    if (gameObject.transform.position.y >= 0.9f && !setjump)
                                    {
                                        GetComponent<Rigidbody2D>().gravityScale = 2.5f;
                                        GetComponent<Rigidbody2D>().AddForce(new Vector2(3.1f, 16), ForceMode2D.Impulse);
                                        setjump = true;
                                    }
                                }
                                else if (swipeValue < 0 && setjump) //down swipe
                                {
                                    // A down swipe only acts mid-jump, adding a downward impulse.
                                    GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -20), ForceMode2D.Impulse);
                                }
                                
                            }
                            break;
                    }
                }
            }
        }
    }
}
