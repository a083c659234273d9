using UnityEngine;

/// <summary>
/// Drains the ride's energy while it sits low in the water, draws the energy bar, and ends the run
/// when energy runs out.
/// </summary>
public class life : MonoBehaviour 
{
	public Texture2D bgImage; //background image for health bar
	public Texture2D fgImage; //foreground for health bar which increases as units of health is lost
	public float healthBarLength; //length og health bar
	public float healthBarWidth;  //width of health bar
	public float posx; //to position the healthbar
	public float maxHealth = 100.0f;//full health or full power
	public float curHealth = 100.0f; //this shows the remaining health or power
	public float posy;
	public float speed;	//rate at which the health bar decreases
	public Sprite[] ridepic; //easily change any player by just one click
	public float native_width = 1280;	//in order to use any aspect ratio
	public float native_height = 800;	//in order to use any aspect ratio
	private float barDisplay; //displays the current health bar value
	public float powertanklife; //to store the life of the tank power
	public float timer;
	public bool showbar;//is the bg image on the screen
	public bool powerup; //current player condition is invincible or not

	// Use this for initialization
	void Start ()
	{
		// The stored select_car value must be a valid index into ridepic.
		GetComponent<SpriteRenderer>().sprite=ridepic[PlayerPrefs.GetInt("select_car")];
		healthBarLength=100; //init length and width
		healthBarWidth=20; 
		// A zero scale hides these UI elements without deactivating them, so GameObject.Find can
		// still locate them at gameover.
		GameObject.Find("Panel").GetComponent<RectTransform>().localScale=new Vector3(0,0,0); //hide each ui index
		GameObject.Find("keybutton").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
		GameObject.Find("playagain").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
		GameObject.Find("multiplier").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
		GameObject.Find("texttimer").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameObject.Find("watr").GetComponent<bglooper>().gamestart)
		{
			//it the ride is powerup i.e. invincible 
			//increment the timer that stores its powerup time
			if(powerup)
			{
				// The tank power lasts 5 seconds plus the stored tank upgrade value; for example,
				// a tank value of 2 gives 7 seconds.
				powertanklife+=Time.deltaTime;
			}
			//if the powerup time is equal to its permanent powerup durartion
			//hence, end of powerup for the player
			if(powertanklife>=(5+PlayerPrefs.GetInt ("tank")))
			{
				powertanklife=0f;
				this.powerup = false;
			}
			//if ride is at water level so show health bar and start to decrease the player energy at specific rate
			if(transform.position.y < 1.8f && !powerup)
			{
				// barDisplay keeps growing while the ride stays low, so each frame removes more
				// energy than the last. The drain speeds up the longer the ride remains in the
				// water.
				barDisplay += (speed/100.0f) * Time.deltaTime; //time instance that player has been in water may decrease the health/power of the player
				// Passes a negative value so energy is lost; the clamp and the gameover check are
				// inside AddjustCurrentHealth.
				AddjustCurrentHealth(-barDisplay);
				showbar = true;
			}
			else if(transform.position.y >= 1.8f) //if not in the water level
			{
				showbar = false; //hide the bg image on the top left of screen
				// Rising to 1.8 or above refills the bar completely and resets the drain rate.
				curHealth=100.0f; //reset to max power/health 
				barDisplay=0f; //when in water, only adjust the barlength whilst being in bg
			}
		}			
	}

	void OnGUI()
	{
		if(showbar) //if in water level
		{
			// Everything is drawn in 1280×800 coordinates and then scaled, so the bar keeps the
			// same relative place on every screen.
			Vector2 ratio=new Vector2(Screen.width/native_width,Screen.height/native_height);  //scaling screen size to use any aspect ratio
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x,ratio.y,1f));
			GUI.BeginGroup(new Rect (30,500,healthBarLength,healthBarWidth)); //to display at bottom left of the screen in case of all aspect ratio
			GUI.Box(new Rect (0,0,healthBarLength,healthBarWidth),bgImage); //color the bg image
			//barDisplay contributes to the rate of decrement of the health bar
			//now, according to the current length of bar lose the life at a speed rate 
			GUI.BeginGroup(new Rect (0,0,curHealth/maxHealth*healthBarLength,healthBarWidth)); //cirHealth <max health, so keep decreasing the life by increasing the fg image
			GUI.backgroundColor = Color.red;
			GUI.Box(new Rect (0,0,healthBarLength,healthBarWidth),fgImage); //color the foreground image
			GUI.EndGroup();//end the curHealth group
			GUI.EndGroup(); //end the background length that will be bg image group
		}
	}

	void gameover() //generall functon decalred in move.cs but used here
	{

		GameObject.Find("Main Camera").GetComponent<AudioSource>().Pause();	//pause background music
		GameObject.Find("ride").GetComponent<touchmove>().blast.Play();		//explosion sound
		//while the ride is in water level
		//move load, used an abstarction in move script
		GetComponent<move>().load("Explodable",transform.position.y,transform.position.x);		//Explodable sprite, remains only for sometime
		GetComponent<move>().load("Explosion_06",transform.position.y,transform.position.x);	//Another explosion sprite not same as explodable one
		GameObject.Find("watr").GetComponent<bglooper>().gamestart=false;  //so that spw of coins donot retain
		GameObject.Find("ride").GetComponent<SpriteRenderer>().sprite= null;	//destroy the player sprite after explosion
		//if player earns the high score greater than the highscore to get a key
		if(PlayerPrefs.GetInt("key")>=GameObject.Find("watr").GetComponent<keyloader>().keyvalue[GameObject.Find("watr").GetComponent<keyloader>().played])
		{
			Debug.Log(PlayerPrefs.GetInt("key"));
			GameObject.Find("watr").GetComponent<keyloader>().keymenu=true;
			GameObject.Find("Keymenu").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("Panel").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("close").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("keybutton").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("playagain").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("multiplier").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("texttimer").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
		}
		else
		{
				GameObject.Find("watr").GetComponent<guiloader>().gameover=true; //gameover and this will allow to only play again
		}
	}
	/// <summary>
	/// Adds adj to the current energy and clamps the result to between 0 and maxHealth.
	/// </summary>
	public void AddjustCurrentHealth(float adj)
	{
		curHealth += adj;
		if(curHealth < 0)
		{
			curHealth = 0;
			// gameover clears gamestart, which stops Update, so the drain cannot trigger it again.
			gameover();
		}
		if(curHealth > maxHealth)
		{
			curHealth=maxHealth;
		}
		if(maxHealth < 1)
		{
			maxHealth = 1;
		}
	}
}
