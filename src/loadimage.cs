/*
 * One script shared by menu buttons and two drifting sprites, choosing its behaviour by
 * gameObject.name. Menu objects play audio, load scenes, open a web page, or swap sound and mute
 * icons while toggling AudioListener.pause. The objects named flying gunda and carmonkey integrate
 * velocity from gravity, clamped to maxvelocity, and touching either ground trigger turns the
 * acceleration back toward the other, so they drift back and forth. OnGUI draws a title label, and
 * Escape quits.
 */
using UnityEngine;

public class loadimage : MonoBehaviour {
	public Vector3 gravity;
	public GUISkin mySkin;
	public Sprite sprite2;
	public GameObject x;
	public Sprite sprite1;
	public SpriteRenderer spriteRenderer;
	
	public float native_width = 1280f;
	public Vector3 velocity= new Vector3(1,0,0);
	public bool audi=true;
	public float maxvelocity=3;
	public float native_height = 800f;
	// Use this for initialization
	void Start () {
		if (this.gameObject.name == "start") {
			this.GetComponent<AudioSource>().Play ();
				}

		 // Only the scene object named sound clones itself; its copy is named sound(Clone) and so
		 // does not clone again.
		 if (this.gameObject.name == "sound") {
			x = Instantiate(GameObject.Find("sound") ,GameObject.Find("soundpos").transform.position , 
			                GameObject.Find("soundpos").transform.rotation) as GameObject;
		}
	}
	
	/// <summary>
	/// BG-GROUD1 sets the acceleration to negative x and BG-GROUD to positive x, with velocity
	/// reset to (1, 0, 0); carmonkey accelerates at 1.2 and flying gunda at 0.8.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
		 {
		if(other.name=="BG-GROUD1" && this.gameObject.name=="flying gunda")
		{
			velocity=new Vector3(1,0,0);
			gravity=new Vector3(-0.8f,0,0);
		}
		if(other.name=="BG-GROUD" && this.gameObject.name=="flying gunda")
		{
			velocity=new Vector3(1,0,0);
			gravity=new Vector3(0.8f,0,0);
		}
		if(other.name=="BG-GROUD1" && this.gameObject.name=="carmonkey")
		{
			velocity=new Vector3(1,0,0);
			gravity=new Vector3(-1.2f,0,0);
		}
		if(other.name=="BG-GROUD" && this.gameObject.name=="carmonkey")
		{
			velocity=new Vector3(1,0,0);
			gravity=new Vector3(1.2f,0,0);
		}
	}

	private void OnGUI()
	{
		
		
		//Support all resolutions by scaling ?
		Vector2 ratio = new Vector2(Screen.width/native_width, Screen.height/native_height);
		// Layout is written for 1280 by 800 and scaled to the screen; at 1920 by 1200, the ratio
		// is 1.5 on both axes.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, 
		                           new Vector3(ratio.x, ratio.y, 1));
		
		GUI.skin=mySkin;
		GUI.Label(new Rect(300,60,900,350), "QUEENSGUARD");
	
	}
	void OnMouseDown()
	{
		if (this.gameObject.name == "start")
		{


			Debug.Log (PlayerPrefs.GetInt("instruction"));
			// GetInt returns 0 for a missing key, so the first press shows the instruction scene
			// and stores 1; later presses load scene1.
			if(PlayerPrefs.GetInt("instruction")<1)
			{
				PlayerPrefs.SetInt("instruction",1);
				Application.LoadLevel("instruction");
			}
			else
			{
				Application.LoadLevel("scene1");
			}
				}
		// Destroy takes effect at the end of the frame, so the rest of this branch still runs; the
		// new mute(Clone) swaps back to sound the same way.
		if (this.gameObject.name == "sound(Clone)") 
		{
			Destroy (this.gameObject);
			x = Instantiate(GameObject.Find("mute") ,GameObject.Find("soundpos").transform.position , 
			                GameObject.Find("soundpos").transform.rotation) as GameObject;
			AudioListener.pause=true;
		}
		if (this.gameObject.name == "mute(Clone)") 
		{
			Destroy (this.gameObject);
			x = Instantiate(GameObject.Find("sound") ,GameObject.Find("soundpos").transform.position , 
			                GameObject.Find("soundpos").transform.rotation) as GameObject;
			AudioListener.pause=false;
		}
		if (this.gameObject.name == "books")
		{
			Application.LoadLevel("book1");
		}
		if (this.gameObject.name == "hscore")
		{
			Application.LoadLevel("highscore");
		}
		if (this.gameObject.name == "more")
		{
			Application.LoadLevel("more");
		}
		if (this.gameObject.name == "rate")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.queensguard");
		}
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// quit the application
			Application.Quit();
		}
		if (this.gameObject.name == "flying gunda")
		{
			// For example, starting at (1, 0, 0) with gravity (-0.8, 0, 0), x velocity falls to
			// about 0.2 after 1 s and then turns negative, with its magnitude capped at 3.
			this.velocity += gravity * Time.deltaTime;
			this.velocity=Vector3.ClampMagnitude(velocity,maxvelocity);
			this.gameObject.transform.position+=velocity*Time.deltaTime;	
		}
		if (this.gameObject.name == "carmonkey")
		{
			this.velocity += gravity * Time.deltaTime;
			this.velocity=Vector3.ClampMagnitude(velocity,maxvelocity);
			this.gameObject.transform.position+=velocity*Time.deltaTime;	
		}
	}
}
