using UnityEngine;

/// <summary>
/// Shared behaviour for many spawned objects, with the branch chosen by object name. Renaming a
/// prefab or a clone silently removes it from every branch below.
/// </summary>
public class move : MonoBehaviour 
{
	public GameObject player_go; //main ride
	private Transform player;		// transform of the gameobject
	private float offsetX;			//keep the gameobject within the range of player
	private float offsetXkey; 		//key should be in front of the player
	private float offsetsnow;		//for snow level, snow should be present before ride touches any level
	public GameObject coingen;		//instance of coins generator
	public Vector3 gravity;	//contributes to the abstraction for gameobjects that are gravity dependent 
	public Vector3 velocity; //velocity is for each game object
	public GameObject[] enemy; //each game object has an id
	public static int ball; //the id count
	public GameObject y; //ground game object
	public enemyloader spw; //enemy loader on the ground
	public float maxvelocity; //velocity that the objects will have
	public float dis; //outcome of timer with velocity that checks when to destroy the game object
	public life l; //instantiation of another life class
	public Vector3 x; //dummy vector
	public touchmove tch; //another instance of touchmove
	public coinloader coinload; //another instance of coinloader
	public bool finvisible; //check whether ride is now in flyinvisible state
	public float invitime; //timer to hold the time of invisible power
	public bglooper bg; //bglooper instance with gamestart value
	public float final_coin; //for snow only, coins to be 5 meter infront of the ride
	public float dis2; // not in use 
	public float flytime; // to set the time one ride flies
	public float jettime; // since jetpack is used as a powerup so jetpack will destroy after beig on the ground for 1 sec after a sec of existence
	public bool releasepirana; //for FISHING ANCHOR
	public bool one; //not in use
	public bool fall; //for rocket to make it fall for a second
	
	public Animation referenceToAnimation; //to animate missiles
	public AnimationClip[] clips;			//two type of animations
	// Use this for initialization
	void Start ()
	{
		player_go=GameObject.Find("ride");	//ride gameobject
		// findindex below scans up to 100 entries of whatever array it is given.
		enemy=new GameObject[10];			//10 of each
		player=player_go.transform;			//player to have 
		y=GameObject.Find("watr");
		bg=GameObject.Find("watr").GetComponent<bglooper>();
		spw=y.GetComponent<enemyloader>();
		coinload=y.GetComponent<coinloader>();
		l=player_go.GetComponent<life>();
		tch=player_go.GetComponent<touchmove>();
		if(this.gameObject.name=="coins") //coins should be ahead of the ride
		{
			// The offset is measured from the ride's position at Start. The coins keep the same
			// distance ahead that x = 27.3 had at that moment.
			offsetX=(27.3f-player.position.x); //27.3 meter ahead fo ride
			// Stored for snow levels; no branch here reads it.
			final_coin=21-player.position.x;	//snow=21
		}
		if(this.gameObject.name=="key")	//key should be ahead of ride
		{
			offsetXkey=32.8f-player.position.x; //32.8 meter ahead of the ride
		}
		// Snow follows the ride only on the nepal level; elsewhere offsetsnow stays at zero.
		if(Application.loadedLevelName=="nepal")
		{
		if(this.gameObject.name=="snow") //28.6 meter ahead of the ride
			{
				offsetsnow=(28.6f-player.position.x);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(bg.gamestart) //to check wether any player has died
		{
			// Leftover logs are removed as soon as a motorboat rush has spawned its boat.
			if(spw.justonce && this.gameObject.name=="gunda(Clone)")
			{
				Destroy(this.gameObject);
			}
			if(this.gameObject.name=="key")	//rewrite the vector a for offsetkey
			{
				Vector3 a=transform.position;
				if(player!=null)
				{
					a.x= player.position.x+offsetXkey;
					transform.position=a;
				}
			}
			if(this.gameObject.name=="snow")	//rewrite the vector b for offsetsnow
			{
				Vector3 b=transform.position;
				if(player!=null)
				{
					b.x= player.position.x+offsetsnow;
					transform.position=b;
				}
			}
			if(this.gameObject.name=="coins")	//rewrite the vector d for offsetX
			{
				Vector3 d=transform.position;
				if(player!=null)
				{
					d.x= player.position.x+offsetX;
					transform.position=d;
				}
			}
			//if a jetpack is instatiated
			if(this.gameObject.name=="Jetpack(Clone)")
			{
				// Once the flight ends, the jetpack drops under gravity and is removed 1 second
				// later.
				if(!tch.fly) //check wether the ride has touched it i.e. a free fall
				{
					//if not powerup, free fall with abstraction and then destroy at 1 second
					jettime+=Time.deltaTime;
					GetComponent<Rigidbody2D>().isKinematic=false;
					velocity+=gravity*Time.deltaTime;
					gameObject.transform.position+=velocity*Time.deltaTime;
					if(jettime>1)
					{
						Destroy(this.gameObject);
					}
				}
				else
				{
					//if powerup, increment the position of jetpack wrt ride for simulation
					Vector3 e=transform.position;
					// While flying, the jetpack is pinned just below and slightly behind the ride
					// so it appears worn.
					e.y=player.position.y - 0.2f;
					e.x=player.position.x - 0.03f;
					transform.position=e;
				}
			}
			if(this.gameObject.name=="rocket(Clone)")
			{
				if(!tch.fly)//if not powerup, free fall with abstraction and then destroy at 1 second
				{
					jettime+=Time.deltaTime;
					GetComponent<Rigidbody2D>().isKinematic=false;
					velocity+=gravity*Time.deltaTime;
					gameObject.transform.position+=velocity*Time.deltaTime;
					if(jettime>1)
					{
						Destroy(this.gameObject);
					}
				}
				else
				{
					//Velocity = initial velocity + acceleration* time
					// and initial velocity at the instantaneous is the players velocity
					//contributes to the overall rotation of the ride
					GetComponent<Rigidbody2D>().velocity+=GameObject.Find("ride").GetComponent<velocity>().acceleration*Time.deltaTime;
					// The rocket's speed builds up with the ride's acceleration but never exceeds
					// rocketvelocity.
					GetComponent<Rigidbody2D>().velocity = Vector2.ClampMagnitude (GetComponent<Rigidbody2D>().velocity, GameObject.Find("ride").GetComponent<velocity>().rocketvelocity);
				}
			}
			//all missiles,logs and objects that are faster should move at a uniform speed
			if(this.gameObject.name=="gunda(Clone)"  || this.gameObject.name=="missile(Clone)" || this.gameObject.name=="rope boat(Clone)" || this.gameObject.name=="whale shadow(Clone)" || this.gameObject.name=="whale(Clone)" || this.gameObject.name=="shark(Clone)" || this.gameObject.name=="ship_long(Clone)" || this.gameObject.name=="cruise(Clone)")
			{
				//increment the time 
				//Velocity = initial velocity + time * gravity
				dis+=Time.deltaTime;
				velocity +=gravity*Time.deltaTime;
				// Speed is capped at maxvelocity however long gravity has been adding to it.
				velocity = Vector3.ClampMagnitude (velocity, maxvelocity);
				gameObject.transform.position+=velocity*Time.deltaTime;
				// Every attacker in this list is removed 5 seconds after spawning, which is also
				// what frees its slot.
				if(dis>=5)
				{
					//destroy after 5 second
					Destroy(this.gameObject);
				}
			}
			//same for powerup game objects
			if(this.gameObject.name=="coins(Clone)" || this.gameObject.name=="tank(Clone)" || this.gameObject.name=="fly(Clone)" || this.gameObject.name=="key(Clone)" || this.gameObject.name=="invisible(Clone)")
			{
				//destory after 6 seconds
				dis+=Time.deltaTime;
				// Coins disappear after 4.5 seconds; the other pickups in this group last 6
				// seconds.
				if(dis>=4.5 && this.gameObject.name=="coins(Clone)")
				{
					Destroy(this.gameObject);
				}
				if(dis>=6)
				{
					Destroy(this.gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Ends the run from an object the ride collided with. It mirrors life.gameover, but also
	/// disables the ride's collider so no further hits register.
	/// </summary>
	public void gameover() //gemove gameover function, used as abstraction in other functions
	{
		GameObject.Find("Main Camera").GetComponent<AudioSource>().Pause(); 	//in order to hear the explosion sound, pause BGM
		GameObject.Find("ride").GetComponent<touchmove>().blast.Play(); 	//explosion sount
		load("Explodable",transform.position.y,transform.position.x);		//Explodable sprite, remains only for sometime
		load("Explosion_06",transform.position.y,transform.position.x);		//Another explosion sprite not same as explodable one
		this.bg.gamestart=false;		//gamestart = false that doesnot maintain the initialization of pgiranha,coins and enemy
		//if the last player score is greater than the default one then call the key menu feature
		if(PlayerPrefs.GetInt("key")>=GameObject.Find("watr").GetComponent<keyloader>().keyvalue[GameObject.Find("watr").GetComponent<keyloader>().played])
		{
			Debug.Log(PlayerPrefs.GetInt("key"));
			GameObject.Find("Keymenu").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("watr").GetComponent<keyloader>().keymenu=true;
			GameObject.Find("Panel").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("close").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("keybutton").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("playagain").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("multiplier").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			GameObject.Find("texttimer").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
		}
		else
		{
			//otherwise play again
			GameObject.Find("watr").GetComponent<guiloader>().gameover=true;
		}
		GameObject.Find("ride").GetComponent<SpriteRenderer>().sprite= null; //destory the sprite after explodable and explosion sprite has played
		GameObject.Find("ride").GetComponent<PolygonCollider2D>().enabled=false;	//remove the lego like collider component after ride is dead
		GameObject.Find("ride").GetComponent<touchmove>().setjump=false;	//setjump is off so the BGM starts again
	}
	//collider for the ride to be invisible 
	//if a missile or attacker colloides with ride for 2 seconds it will be destroyed even in invisible as per the instructions
	private void OnTriggerEnter2D(Collider2D collider)
	{
		//when ride has touched the coin, destroy the coinvalue and increment the score
		if(collider.name=="ride" && this.gameObject.name=="coins(Clone)")
		{
			GameObject.Find("ride").GetComponent<touchmove>().coinsound.Play(); //coin sound
			// Destroy takes effect at the end of the frame, so the coin count below still runs.
			Destroy(this.gameObject); //coin sound for atleat 1-2 second
			GameObject.Find("watr").GetComponent<guiloader>().coin_collected++; //increment teh coin count
		}
		//when ride has touched key destroy the key value and increment the key value
		if(collider.name=="ride" && this.gameObject.name=="key(Clone)")
		{
			GameObject.Find("ride").GetComponent<touchmove>().powerupsound.Play(); //powerup sound for atleast 1-2 seconds
			Destroy(this.gameObject); //destroy the key
			// Keys are saved straight to PlayerPrefs and persist between runs.
			PlayerPrefs.SetInt("key",PlayerPrefs.GetInt("key")+1);
		}
		//when ride collides with tank, reset the player energy and the time at 0 and start new
		if(collider.name=="ride" && this.gameObject.name=="tank(Clone)")
		{
			//powerup sound is of around 2 seconds
			//but tank powerup exists for about 5 seconds initailly 
			//but this can be incremented
			GameObject.Find("ride").GetComponent<touchmove>().powerupsound.Play();
			// Refills energy and starts the timed tank power that life counts down.
			l.curHealth=100.0f;
			l.powerup=true;
			l.showbar=true;
			Destroy(this.gameObject);
		}
		//when ride collides with fly, reset the time at 0 and start new
		if(collider.name=="ride" && this.gameObject.name=="fly(Clone)")
		{
			//powerup sound for around 2 seconds 
			GameObject.Find("ride").GetComponent<touchmove>().powerupsound.Play();
			tch.fly=true;
			fall=false; //for rocket
			flytime=0f; //for rocket
			// The ride is lifted to height 5.15 and frozen as kinematic. Its sprite is hidden so
			// the rocket clone stands in for it.
			player_go.transform.position= new Vector3(player_go.transform.position.x,5.15f,0f);
			load("rocket",player_go.transform.position.y,player_go.transform.position.x);
			player_go.GetComponent<Rigidbody2D>().isKinematic=true;
			GameObject.Find("ride").GetComponent<SpriteRenderer>().sprite=null;
			Destroy(this.gameObject);
		}
		//when ride has touched invisble, reset the invisible time 
		//flyinvisible for jetpack and invisible timer for invisble =0
		//alert sound 
		if(collider.name=="ride" && this.gameObject.name=="invisible(Clone)")
		{
			//powerup sound 
			GameObject.Find("ride").GetComponent<touchmove>().powerupsound.Play();
			// Picking up invisibility restarts both invisibility timers and cancels any
			// fly-invisibility in progress.
			GameObject.Find("ride").GetComponent<invisible_power>().invisbletime=0;
			GameObject.Find("ride").GetComponent<invisible_power>().flyinvisible=false;
			GameObject.Find("ride").GetComponent<invisible_power>().flyinvisbletime=0;
			GameObject.Find("ride").GetComponent<invisible_power>().isinvisible=true;
			Color a=player_go.GetComponent<SpriteRenderer>().color; 
			// Half transparency shows the player that invisibility is active.
			a.a=0.5f;	//making ride partially visible
			player_go.GetComponent<SpriteRenderer>().color=a;
			Destroy(this.gameObject);
		}
		//when the ride has collided with island, no power is on and no water mode, destroy the ride
		//check for all rocks or sand or icebergs or anything
		if(!GameObject.Find("ride").GetComponent<invisible_power>().isinvisible && !GameObject.Find("ride").GetComponent<invisible_power>().flyinvisible && !tch.fly && !GameObject.Find("watr").GetComponent<coinloader>().waterboat && collider.name=="ride")
		{
			// Islands and icebergs are deadly only when no power is active and the ground is not
			// in water-boat mode.
			if(this.gameObject.name=="island 1" || this.gameObject.name=="island 2" || this.gameObject.name=="IceBerg" || this.gameObject.name=="IceBerg 1")
			{
				gameover();
			}
		}

		//when ride in any non powerup position it will be destroyed
		//when watermode, the destruction is on all attackers except ice and island
		if(!GameObject.Find("ride").GetComponent<invisible_power>().isinvisible && !GameObject.Find("ride").GetComponent<invisible_power>().flyinvisible && collider.name=="ride" && (!tch.fly))
		{
			// These attackers are deadly whenever no invisibility and no flight is active, on any
			// ground.
			if(this.gameObject.name=="missile_1(Clone)" || this.gameObject.name=="missile(Clone)" || this.gameObject.name=="pirhana_eat_0(Clone)" || this.gameObject.name=="pirhana_eat_1(Clone)" || this.gameObject.name=="pirhana_eat_2(Clone)" || this.gameObject.name=="pirhana_eat_3(Clone)" || this.gameObject.name=="boat_monkey" || this.gameObject.name=="whale shadow(Clone)" || this.gameObject.name=="fishing_anchor" || this.gameObject.name=="shark(Clone)" || this.gameObject.name=="ship_long(Clone)" || this.gameObject.name=="cruise(Clone)" || this.gameObject.name=="cruise(Clone)")
			{
				gameover();
			}
		}
	}
	//find the id of an empty slot 
	public int findindex(GameObject[] enemy)
	{
		for(int i=0;i<100;i++)
		{
			if(enemy[i]==null)
			{
				return i;
			}
		}
		return -1;
	}
	//load any attacker game object
	public void load(string s, float pad, float startx)
	{
		//assign the free slot
		ball=findindex(enemy);
		//instance of an attacker till the end of screenshot
		x= new Vector3(startx,pad,0f);
		// With no free slot, the requested object is simply not spawned.
		if(ball!=-1)
		{
			enemy[ball]=Instantiate(GameObject.Find(s),x,GameObject.Find(s).transform.rotation) as GameObject;
		}
	}
}
