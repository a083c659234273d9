using UnityEngine;

/// <summary>
/// Spawns keys every 20 seconds and a random power-up every 15 seconds, at positions ahead of the
/// ride.
/// </summary>
public class powerup : MonoBehaviour {

	public GameObject[] power; //slot for each power up
	public Vector3 x; //dummy vector
	public int ball; //id
	public int pw; //random value for choosing a power up
	public bglooper bg; //ground information
	public float poweruptimer; //all powerup timer
	public float keytimer; //key is only instatiated at 20 seconds
	/// <summary>
	/// tanky and tankx are paired by index and must stay the same length, 8.
	/// </summary>
	public float[] tanky = new float[]{-1 , -3.66f , -0.39f , -4.44f ,  -1.17f, - 4.24f , -1.52f, - 2.97f}; //clamped y value for each tank
	public float[] tankx = new float[]{-2.27f , 2.87f , - 0.1f , -5.57f , 2.72f , 6.76f , 5.3f , - 3.02f}; //clamped x values for each tank
	
	/// <summary>
	/// flyy and flyx are paired by index and must stay the same length, 14.
	/// </summary>
	public float[] flyy = new float[]{-1 , -3.66f , -0.39f , -4.44f ,  -1.17f, - 4.24f , -1.52f, - 2.97f , 3.71f, -2.15f, 3.86f, 1.47f , 3.67f , 1.67f}; //fly clamped y values
	public float[] flyx = new float[]{-2.27f , 2.87f , - 0.1f , -5.57f , 2.72f , 6.76f , 5.3f , - 3.02f , -4.98f , 2.16f , 0.84f , 3.05f , 5.13f , 7.53f}; //fly clamped x values
	
	// Use this for initialization
	void Start ()
	{
		bg=GameObject.Find("watr").GetComponent<bglooper>();
		power= new GameObject[150];	//150 for each object -> initialization limiting
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(bg.gamestart) //when all gameobjects are in influence
		{
			poweruptimer+=Time.deltaTime; //powerup timer 
			keytimer+=Time.deltaTime; //key timer
			if(keytimer>=20) //after 20 seconds key should be instatiated
			{
				// 10 of the 100 values leave remainder 5, so a key appears on about one in ten
				// 20-second checks.
				if(Random.Range(0,100)%10==5) //only every 10th fraction
				{
					call_fly("key"); //at any y and x coordinate
				}
				keytimer=0f; //reset the key timer for next iteration
			}
			if(poweruptimer>=15) //instatiate another power up after 15 seconds
			{
				poweruptimer=0f;
				pw=Random.Range(0,100); //generate the power up
				// Over 0 to 99, remainder 0 gets 34 values and the others get 33 each. A power-up
				// is skipped if the player already has that power.
				if(pw%3==0) //either tank or fly 
				{
					//check whether fly or tank is not instantiated 
					if(!GameObject.Find("ride").GetComponent<touchmove>().fly)
					{
						call_fly("fly");
					}
				}
				else if(pw%3==1) //call invisibility power
				{
					if(!GameObject.Find("ride").GetComponent<invisible_power>().isinvisible)
					{
						call_fly("invisible");
					}
				}
				else //if ride is other than powerup 
				{
					if(!GameObject.Find("ride").GetComponent<life>().powerup)
					{
						call_tank();
					}
				}
			}
		}
	}
	
	private void load(string s, float pad, float startx)
	{
		//find any empty slot to instantiate the object
		ball=findindex(power);
		// The table x is subtracted, so larger values place the object closer to the ride. With x
		// = 2.87, it lands 12.13 ahead.
		x= new Vector3(GameObject.Find("ride").transform.position.x-startx+15f,pad,0f); //vector for the instatiation of object at 15 meter away from the ride
		//if not -1
		if(ball!=-1)
		{
			power[ball]=Instantiate(GameObject.Find(s),x,GameObject.Find(s).transform.rotation) as GameObject;
		}
	}
	private void call_fly(string s)
	{
		// 140 values split evenly into 10 for each of the 14 positions.
		pw=Random.Range(0,140);	 //pick one of the 14 fly positions
		load(s, flyy[pw%14] + 2f ,flyx[pw%14]); //+2.0f i.e texture(ride positon y)
	}
	private void call_tank()
	{
		pw=Random.Range(0,100);
		// Over 0 to 99, positions 0 to 3 each get 13 values and positions 4 to 7 get 12.
		load("tank",tanky[pw%8] + 2f,tankx[pw%8]);
	}
	public int findindex(GameObject[] enemy)
	{
		// Only the first 100 of the 150 slots are ever searched or filled.
		for(int i=0;i<100;i++)
		{
			if(power[i]==null)	//find the first empty slot
			{
				return i;
			}
		}
		return -1;
	}
}
