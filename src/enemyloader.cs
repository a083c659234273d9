using UnityEngine;

/// <summary>
/// Spawns the attackers ahead of the ride in two alternating phases: a normal phase of logs and sea
/// creatures, then a motorboat rush of missiles and piranhas.
/// </summary>
public class enemyloader : MonoBehaviour
{
	public GameObject[] enemy; //All the attackers are here
	public GameObject ride; //the main player
	public GameObject y; //ground
	public GameObject pirana; //all motorboat sides
	public static int ball; //each enemy has an id
	public Vector3 x;	//a dummy vector
	
	public float gunda = 4f; 	//the time after logs are instatiated, initally 4 seconds, this value is decreased to make the game faster
	public float timer;			//to instatiate an enemy after every 4 seconds
	public float start;			//to instatiate an initial log
	private int generate_or_not; // to generate a random number for attackers
	public bglooper spw;		//another bglooper of ground script
	public move spw2;			//for moving attackers
	public move l;				//another move script for some distance less than 5
	public float aligny;		//to align enemies on ground
	public float starttimer;	//to decide the motorboat section
	public float mvtime;		//a random time for a motorboat to hit the player
	public bool justonce;		//to decide whether to instatiate motorboat or not
	public float ptimer;		//to decide when to release a piranha
	public float mtimer;		//to decide when to instatiate a missile
	public float gundatime;		//to decide when to increase the speed of logs
	public bool coin_is_loading;//not in use

	// Use this for initialization
	void Start ()
	{
		// Random.Range with ints excludes the upper bound, so the normal phase lasts 40 to 79
		// seconds.
		mvtime=Random.Range(40,80); //initial motorboat time
		// findindex scans exactly these 100 slots, so the array size and that loop bound must
		// change together.
		enemy = new GameObject[100]; //100 maximum attackers can be on any given time
		ride=GameObject.Find("ride");
		l=ride.GetComponent<move>();
		y=GameObject.Find("watr");
		pirana=GameObject.Find("motorboat_window");
		spw=y.GetComponent<bglooper>();
		spw2=pirana.GetComponent<move>();
		aligny=1f; //align the enemies over y-axis to that of ground
	}
	
	/// <summary>
	/// Clones the scene object named s at (startx, pad). The template must exist in the scene,
	/// because it is looked up by name.
	/// </summary>
	void load(string s,float pad,float startx)
	{
		// Returns -1 when all 100 slots are taken; in that case nothing is instantiated or set up.
		ball=findindex(enemy); //find a free game object in the array
		x= new Vector3(startx,pad,0f); 
		if(ball!=-1)
		{
			enemy[ball]=Instantiate(GameObject.Find(s),x,GameObject.Find(s).transform.rotation) as GameObject;
		}
		else
			return;
		//different objects have differnet gravity and force, so initialize those
		if(enemy[ball].name=="motorboat(Clone)")
		{
			// A motorboat clone is switched to a physics-driven body so gravity and forces act on
			// it.
			enemy[ball].GetComponent<Rigidbody2D>().isKinematic=false;
		}
		if(enemy[ball].name=="missile_1(Clone)" || enemy[ball].name=="missile(Clone)")
		{
			// Missiles ignore the requested position and always start 7.55 to the right of the
			// ride at height 3.2.
			enemy[ball].transform.position=new Vector3(ride.transform.position.x+7.55f,3.2f,0f);
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// Nothing spawns or advances until the ground reports the run has started. After gameover
		// clears gamestart, every timer freezes.
		if(spw.gamestart)
		{
			//at first, instatiate rope boat
			//after losing every log the bool value start should be set to 0
			//this will instatiate a log immediately in that iteration
			if(start==0)
			{
				// This opening rope boat is placed one ground sprite width plus 3 ahead of the
				// ride, so it appears off screen.
				load("rope boat", 2.8f, ride.transform.position.x+3f+spw.spriteWidth);
				start++;
			}

			//every 80 seconds there is a motor boat rush, so reset all parameters
			//the motor boat time is randomly decided (40-80 seconds)
			if(starttimer>=mvtime+30)
			{
				// Ends a rush cycle. With mvtime 60, the rush runs from 60 to 90 seconds, then
				// every timer restarts for the next cycle.
				mvtime=Random.Range(40,80);
				starttimer=0f;
				ptimer=0f;
				timer=0f;
				justonce=false;
				//the speed of enemies is increased after every motorboat rush
				if(GameObject.Find("ride").GetComponent<velocity>().maxvelocity<6f)
				{
					// Each completed rush raises the ride's top speed by 0.4 while it is below 6,
					// so it stops at about 6.4 at most.
					GameObject.Find("ride").GetComponent<velocity>().maxvelocity+=0.4f;
				}
				// The new cycle starts with one immediate normal-phase spawn.
				Swap ();
			}
			//starttimer will increment on the positive side of x-axis
			//if it is greater than motorboat rush time 
			//hence motor boat has to be instatiated
			if(starttimer>=mvtime)
			{
				//once instatiated, no need to do again
				if(!justonce)
				{
					// justonce limits the rush to one motorboat. move also checks it to destroy
					// any leftover gunda clones.
					load("motorboat", 4.18f, ride.transform.position.x+11f);
					
				}
				
				justonce=true;
				//the motor boat will be instatiated on the ground only when it is a water ground
				if(y.GetComponent<coinloader>().waterboat)
				{
					//for 10 seconds, missiles will be instatiated in the motor rush section
					//ability 2
					if(starttimer<mvtime+10f && mtimer>=2f)
					{
						//every after 2 seconds. two different type of missiles are instatiated
						mtimer=0f;
						// The range 1 to 99 holds 49 even values, so missile_1 is picked slightly
						// less often than missile.
						int mi=Random.Range(1,100);
						if(mi%2==0)
						{
							//each missile has different line of approach
							load("missile_1",8.2f,ride.transform.position.x+10f);
						}
						else
						{
							// Missiles follow a 2-second cadence during the first 10 seconds of
							// the rush.
							load("missile",8.2f,ride.transform.position.x+10f);
						}
					}
					//after 10 seconds, there will be random attack of piranha or missiles
					//abiity 3
					if(starttimer>=mvtime+10f && ptimer>=2f)
					{
						//every 2 seconds
						ptimer=0f;
						// Values 1 to 99 split evenly across the three remainders, so piranhas
						// come about two times in three.
						int r=Random.Range(1,100);
						if(r%3==0 || r%3==1)
						{
							//animations are applied for piranha
							//hence, 4 instances of the same object at 4 different location and at same time to give an animated effect
							//piranha is dependent on its jet boat motion, hence applyinh different animations for its respective locations
							load("pirhana_come_0",1f,ride.transform.position.x+10f);
							// The four piranha parts are spaced 0.7 apart so the separate clones
							// line up into one animated group.
							load("pirhana_come_1",1f,ride.transform.position.x+10.7f);
							load("pirhana_come_2",1f,ride.transform.position.x+11.4f);
							load("pirhana_come_3",1f,ride.transform.position.x+12.1f);
						}
						else
						{
							// The remaining third of the time, one missile is fired instead, with
							// the same near-even split as above.
							int m=Random.Range(1,100);
							if(m%2==0)
							{
								load("missile_1",8.2f,ride.transform.position.x+10f);
							}
							else
							{
								load("missile",8.2f,ride.transform.position.x+10f);
							}
						}
					}
					//increment the timer for the respective objects so that they can be generated at a fixed time interval
					ptimer+=Time.deltaTime;
					// These timers only advance on water ground. Otherwise missiles and piranhas
					// never fire during the rush.
					mtimer+=Time.deltaTime;
				}
			}
			else
			{
				//when the motorboat is not in action the speed of logs is increased after every 50 seconds
				gundatime+=Time.deltaTime;
				// Every 50 seconds of the normal phase the spawn interval shrinks. Time spent in a
				// rush does not count toward this.
				if(gundatime > 50f)
				{
					gundatime=0f;		
					// Starting from 4, the interval drops by 0.2 per step until it is no longer
					// above 2.5, ending near 2.4.
					if(gunda>2.5f)
					{
						//to decrease the time of iteration
						//after every 50 seconds from the begin of logs or after enny motor boat iteration
						//the speed of logs is increased by decreasing theier interval time
						gunda-=0.2f;
					}
					
				}
				//for any other game object the initial speed is 4
				//so their iteration time is set at 4
				generate_or_not = Random.Range (0,100);
				//increment the timer 
				timer+=Time.deltaTime;
				//if the timer has reached 4
				//reset the variable
				//call a function to instatiate a new game object
				if(timer>=gunda)
				{
					// generate_or_not is drawn from 0 to 99, and 25 of those values leave
					// remainder 1, so about 75% of intervals spawn.
					timer=0f;
					//generate_or_not contributes to the randomness of the game
					//like when to instatiate 
					if(generate_or_not%4!=1)
						Swap();
				}
				
			}
			//increment starttimer to decide its section on the next iteration
			starttimer += Time.deltaTime;
		}
	}
	
	//find a free slot in the array of enemies
	public int findindex(GameObject[] enemy)
	{
		// The bound is fixed at 100 and does not use the array's length.
		for(int i=0;i<100;i++)
		{
			if(enemy[i]==null)
			{
				return i;
			}
		}
		// A result of -1 means every slot is occupied.
		return -1;
	}
	//swap the instance of enemies
	public void Swap()
	{
		//swap is called every iteration
		generate_or_not = Random.Range (0,400);
		//every after 4 swap cycles there comes a rope boat
		if (generate_or_not%5==0)
		{
			// Drawing from 0 to 399 gives each remainder 80 values, so each of the five attacker
			// kinds has a one-in-five chance.
			load("rope boat",2.8f,ride.transform.position.x+4.5f+spw.spriteWidth);
		}
		else if(generate_or_not%5==1)
		{
			load("shark",-0.94f,ride.transform.position.x+spw.spriteWidth+4.5f);
		}
		else if (generate_or_not%5==2)
		{
			load("whale shadow",-0.8f,ride.transform.position.x+spw.spriteWidth+4.5f);
			// The shadow and the whale spawn at the same point so they move together as a pair.
			load("whale",-0.8f,ride.transform.position.x+spw.spriteWidth+4.5f);
		}
			
		//sometimes a ship rushes towards the ride
		else if(generate_or_not%5==3)
		{
			//ship rush means motorboat rush, hence should be on water ground
			load("ship_long",3.14f,ride.transform.position.x+spw.spriteWidth+4.5f);
			
		}	
		else if(generate_or_not%5==4)
		{
			//cruise rush also means a motor boat rush, hence should be on a water ground
			load("cruise",3.14f,ride.transform.position.x+spw.spriteWidth+4.5f);
			
		}
	}
}
