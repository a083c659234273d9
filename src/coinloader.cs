/*
 * Every five seconds of play, spawns a batch of coin copies ahead of the "ride" object in one of
 * three patterns chosen at random. It also swaps the sprites on four scenery objects depending on
 * waterboat. Start fetches the enemyloader and bglooper on "watr", and nothing runs until that
 * bglooper's gamestart is true. enemyloader.coin_is_loading is raised at each spawn and cleared
 * two seconds later. Spawned copies sit in a 350-slot array whose null entries are the free slots.
 */
using UnityEngine;

public class coinloader : MonoBehaviour {
	
	#region Private Members	
	public GameObject[] enemy;
	public GameObject loads;
	
	public GameObject player_go;
	public float player_refernece;
	public Vector3 x;
	public int ball;

	public enemyloader e;


	public bglooper bg;
	public move m;
	public Sprite[] bkg;
	/// <summary>
	/// Paired by index with parabolax: seven (x, y) offsets tracing an arc of coins.
	/// </summary>
	public float[] parabolay = new float[7]{1.25f, 2.32f, 3.27f, 3.8f, 3.24f, 2.39f, 1.35f};
	public float[] parabolax = new float[7]{-3.21f,-2.72f,-2.16f,-1,0.27f,1.01f,1.48f};	
	public float cointimer;
	public float offset;
	public bool waterboat;
	/// <summary>
	/// Paired by index with swimy; both arrays must hold at least 25 entries for the loop below.
	/// </summary>
	public float[] swimx = new float[25]{0.07f,0.11f,0.8f,1.06f,0.0752f,1.13f,2.1252f,3.18f,0.94f,4.28f,2.03f,2.02f,-0.97f,1.01f,5.30f,5.99f,4.73f,3.50f,2.23f,-0.6f,5.06f,4.01f,3.0f,6.30f,1.97f};	
	public float[] swimy = new float[25]{0.49f,-1.06f,-0.26f,-1.06f,0.499f,0.499f,0.499f,0.499f,2.099f,0.47f,1.27f,2.05f,0.4f,1.34f,0.51f,-0.32f,-0.26f,-0.25f,-0.26f,-0.33f,-1.04f,-1.05f,-1.09f,0.51f,-1.06f};	
	public float yalti=-2.27f;
	public float xalti=-0.87f;
	public bool loadonce;
	void Start () {	
		
		loads=GameObject.Find("watr");
		e=loads.GetComponent<enemyloader>();
		this.bg=loads.GetComponent<bglooper> ();
		enemy=new GameObject[350];
	}
	
	// Update is called once per frame
	void Update () {
		if(this.bg.gamestart)
		{
		if(waterboat)
		{
			GameObject.Find("IceBerg").GetComponent<SpriteRenderer>().sprite=null;
			GameObject.Find("IceBerg 1").GetComponent<SpriteRenderer>().sprite=null;
			GameObject.Find("island 1").GetComponent<SpriteRenderer>().sprite=null;
			GameObject.Find("island 2").GetComponent<SpriteRenderer>().sprite=null;
		}
		else
		{
			GameObject.Find("IceBerg").GetComponent<SpriteRenderer>().sprite=bkg[0];
			GameObject.Find("IceBerg 1").GetComponent<SpriteRenderer>().sprite=bkg[0];
			GameObject.Find("island 1").GetComponent<SpriteRenderer>().sprite=bkg[1];
			GameObject.Find("island 2").GetComponent<SpriteRenderer>().sprite=bkg[1];
		}
		cointimer+=Time.deltaTime;
		// The flag stays true from a spawn until cointimer reaches 2, then stays false until the
		// next spawn at 5.
		if(cointimer>=2&&e.coin_is_loading==true)
		{
			e.coin_is_loading=false;
		}
		if (cointimer >= 5) {
				e.coin_is_loading = true;
				cointimer=0;		
				#region variable
				int a;
				// The integer overload returns 0 to 399, so a % 4 hits each case 100 times out of
				// 400. Remainder 3 has no branch, so about one batch in four spawns nothing.
				a=UnityEngine.Random.Range(0,400);
				#endregion
				#region condition
				#region load condition
				if(a%4==0)
				{
				for(var i=0;i<7;i++)
					{
						load("coins",parabolay[i]+1.45f,parabolax[i]);
					}
				
				}
				else if(a%4==1)
				{
				for(var i=0;i<25;i++)
					{
						load("coins",swimy[i]+2,swimx[i]);
					}
				}
				else if(a%4==2)
				{
					
				
				// Builds three groups. The first is a five-coin column at xalti with one extra
				// coin 1.1 left of its base. The second is columns of three at x 1.4 and 3.73,
				// with single coins at the bottom and top of x 2.51 between them. The third is
				// another five-coin column at 5.29 with an extra coin at its base.
				float yc=yalti;
				float xc=xalti;
				for(var j=0;j<5;j++)
					{
						load("coins",yc+2f,xalti);
						yc+=1;
					}
					
					load("coins",yalti+2f,xalti-1.1f);
					
					yc=yalti+1;
					for(var k=0;k<3;k++)
					{
						load("coins",yc+2,1.4f);
						load("coins",yc+2,3.73f);
						yc+=1;
					}	
					load("coins",yalti+2,2.51f);
					load("coins",yalti+6,2.51f);
					yc=yalti;xc=5.29f;
				for(var n=0;n<5;n++)
					{
						load("coins",yc+2,xc);
						yc+=1;
					}	
					
					load("coins",yalti+2,xc-1.1f);
					

				}
				#endregion
				#endregion

		}
	}
	} 

	
	#endregion Private Members	
	#region Modifiers
	private void load(string s,float pad,float startx)
	{
		ball = findindex (enemy);
		// startx is subtracted, so a larger startx places the coin further left, and +12 puts the
		// pattern ahead of the ride. With the ride at x 0 and startx -3.21 the coin lands at x
		// 15.21.
		x = new Vector3 (GameObject.Find("ride").transform.position.x-startx+12, pad, 0f);
		if (ball != -1) {
			// The template is looked up by name on every call. When all 350 slots are taken (ball
			// is -1) the coin is dropped. A destroyed copy compares equal to null, so its slot
			// becomes free again.
			enemy[ball]=Instantiate (GameObject.Find(s), x, GameObject.Find(s).transform.rotation) as GameObject;
		}
	}	
	#endregion Modifiers
	#region Utilities
	/// <summary>
	/// Returns the first null slot, or -1 when none is free; the bound of 350 matches the array
	/// built in Start.
	/// </summary>
	public int findindex(GameObject[] enemy)
	{
		
		for(int i=0;i<350;i++)
		{
			if(enemy[i]==null)
			{
				return i;
			}
		}
		return -1;
	}
	#endregion Utilities
}
