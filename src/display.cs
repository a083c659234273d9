/*
 * Shows the game-over screen with the last score and high score from PlayerPrefs. Its buttons go
 * back to the start scene, open a share dialog and quit, reload the game scene, or open the store
 * page. The GUI is laid out on a fixed 1280×800 canvas and scaled to the real screen on every
 * OnGUI call. The Escape key also returns to the start scene. Each button's look comes from its
 * own skin, so the buttons carry no text.
 */
using UnityEngine;
public class display : MonoBehaviour {
	private GameObject x;
	private GameObject y;
	public GUISkin mySkin;
	public GUISkin m0;
	public GUISkin m1;
	public GUISkin m2;
	public GUISkin m3;
	public GUISkin m4;
	public GUISkin m5;
	public GUISkin m6;
	public Texture t;
	public float native_width = 1280;
	public float native_height = 800;
	#region Private Members
	
	#endregion Private Members
	
	#region User Controls
	
	#endregion User Controls
	
	#region Helper Methods
	
	#endregion Helper Methods
	// Use this for initialization
	void Start () {
	
	}
	
	#region Private Members
	
	#endregion Private Members
	
	#region User Controls
	
	#endregion User Controls
	
	#region Helper Methods
	
	#endregion Helper Methods
	
	// Update is called once per frame
	void Update () {
		#region
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("start_scene");
		}
				#endregion	

	}

	void OnGUI()
	{
		// On a 1920×1200 screen both factors are 1.5, so a rect at (450, 200) is drawn at (675,
		// 300); unequal factors stretch the layout.
		Vector2 resizeratio = new Vector2 (Screen.width / native_width, Screen.height / native_height);
		//resizing of gui according to resolution
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeratio.x,resizeratio.y, 1)); 
		GUI.skin=m0;
		GUI.Label (new Rect (0, 10, 100, 100),"KILLS");
		GUI.skin=mySkin;
		GUI.Label (new Rect (450, 200, 330, 100),"GAME OVER !");
		GUI.skin=m1;
		// GetInt returns 0 for a key that was never saved, so a first run shows zeros.
		GUI.Box (new Rect (450, 320, 330, 330),"KILLS \n" + PlayerPrefs.GetInt("score").ToString () + "\n HIGH SCORE \n " + PlayerPrefs.GetInt("highscore").ToString ());
		GUI.skin=m2;
		if(GUI.Button(new Rect(340,680,120,120),string.Empty))
		{
			Application.LoadLevel("start_scene");
		}
		GUI.skin=m3;
		if(GUI.Button(new Rect(470,680,120,120),string.Empty))
		{
			string app="YOUR_FACEBOOK_APP_ID";
			string dialog="http://www.facebook.com/dialog/feed";
			string link="https://play.google.com/store/apps/details?id=com.telvonex.queensguard";
			string picture="https://lh3.googleusercontent.com/6gCHaLky6yPbA-zcZg1VIG4o1tQjN3S_qqKQ7ZjvB3t6E1d2v-s5hEuljVDw5MYIcZA=w300-rw";
			string name="Queensguard";
			string caption="I Scored "+ PlayerPrefs.GetInt("score").ToString();
			string description="Play it dude";
			string redirect="http://www.facebook.com";
			Debug.Log("dallo");
			// The query string is plain concatenation of the values above, with the current score
			// in the caption. The app quits right after handing the URL to the system.
			Application.OpenURL(dialog+"?app_id="+app+"&link="+link+"&picture="+picture+"&name="+name+"&caption="+caption+"&description="+description+"&redirect_uri="+redirect);
			Application.Quit();

		}
		GUI.skin=m4;
		if(GUI.Button(new Rect(600,680,120,120),string.Empty))
		{
			Destroy (GameObject.Find ("Power"));
			Application.LoadLevel("scene1");
		}
		GUI.skin=m5;
		if(GUI.Button(new Rect(730,680,120,120),string.Empty))
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.telvonex.queensguard");
		}
	}

}
