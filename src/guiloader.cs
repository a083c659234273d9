/*
 * Draws the HUD with immediate-mode GUI laid out on a fixed 1280x800 canvas, counts the run's
 * distance, and at game over saves score, high score and coins to PlayerPrefs. At game over it
 * shows either the uGUI game-over panel, for five named scenes, or an OnGUI fallback with restart,
 * resume, home and rate buttons. It reads state from other objects: bglooper.gamestart on "watr"
 * marks an active run, touchmove.fly on "ride" speeds up the distance, and keyloader on this
 * GameObject shows its key menu and sets gameover. It can also share a screenshot through an
 * Android send intent, and a finished rewarded video adds 500 coins.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class guiloader : MonoBehaviour {


	public bglooper bg;

	public bool gameover;

	public bool check_once;
	/// <summary>
	/// Every GUI Rect below is in this 1280x800 space. OnGUI scales it to the real screen, so on a
	/// 1920x1200 screen each unit covers 1.5 pixels.
	/// </summary>
	public float native_width = 1280f;
	public float native_height = 800f;

	/// <summary>
	/// m0 styles the pause button, and m1 to m4 style the restart, resume, home and rate buttons of
	/// the fallback game-over screen. Those buttons have empty labels, so only the skin's styling
	/// shows.
	/// </summary>
	public GUISkin m0;
	public GUISkin m1;
	public GUISkin m2;
	public GUISkin m3;
	public GUISkin m4;
	public GUISkin myskin;
	public GUISkin myskin1;
	public GUISkin newskin;

	public GUISkin newskin2;


	/// <summary>
	/// Stays true until this run's coins have been added to the stored total once at game over.
	/// </summary>
	public bool addcoins;
	public bool stop;
	public bool once;
	/// <summary>
	/// Coins of the current run. Start sets it to 0, and it is added to the PlayerPrefs "coins"
	/// total once at game over.
	/// </summary>
	public long coin_collected;
	public int xpos;
	public int ypos;
	private string str = "A string...\nWith two lines.";

	/// <summary>
	/// Run distance. The repaint time plus the fly bonus accumulate here, and its truncated value
	/// becomes the score.
	/// </summary>
	public float timer;

	/// <summary>
	/// True until the "coins" object has been placed beside the ride once at game over.
	/// </summary>
	public bool moved;

	/// <summary>
	/// Hides by scaling to zero rather than deactivating, so the objects stay active and later
	/// GameObject.Find calls in OnGUI can still find them.
	/// </summary>
	public void hidegmenu(){

		GameObject.Find ("GPanel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);

		GameObject.Find ("pause_panel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);


	}


	void Start () {

		// Unity ignores targetFrameRate while vSyncCount is nonzero, so vSync is switched off for
		// the 300 cap to take effect.
		Application.targetFrameRate = 300;
		QualitySettings.vSyncCount = 0;

		// Only these five scenes have the uGUI game-over and pause panels. The same list in OnGUI
		// decides between the panel and the OnGUI fallback.
		if(Application.loadedLevelName == "scene" || Application.loadedLevelName == "venice" || Application.loadedLevelName == "amazon" || Application.loadedLevelName == "nepal" || Application.loadedLevelName == "cairo") {
	
			hidegmenu();

		} 

		check_once = true;
		addcoins = true;

		once = true;

		moved = true;

		gameover = false;

		// OnGUI reads bg.gamestart on every call, so "watr" must exist when Start runs.
		bg = GameObject.Find ("watr").GetComponent<bglooper> ();
		coin_collected = 0;
	}

	public void show_leaderboard(){
	
		GameObject.Find ("playservice").GetComponent<googleservice> ().showleaderboard ();
	}

	public void upload() {
		// isProcessing stays true until the coroutine finishes, so repeated taps start only one
		// capture.
		if(!isProcessing) {
			StartCoroutine(ShareScreenshot());
		}
	}

	bool isProcessing=false;

	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;

		// ReadPixels copies the back buffer, which holds the finished frame only after rendering.
		// That is why the capture waits for the end of the frame.
		yield return new WaitForEndOfFrame(); // it must be a coroutine

		var screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);  // create the texture
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);  //put buffer into texture
		screenTexture.Apply();

		#region share message code
		byte[] dataToSave = screenTexture.EncodeToPNG();  // save the file
		// The PNG holds the pixels now, so the full-screen texture is released.
		Destroy(screenTexture);
		// The file name has one-second resolution, so two shares within the same second write to
		// the same path, and WriteAllBytes replaces the earlier file.
		string destination = System.IO.Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		try {
			File.WriteAllBytes(destination, dataToSave);

			// In the editor the PNG is still written, but no intent is sent, because these calls
			// need the Android Java bridge.
			if(!Application.isEditor)
			{
				AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
				intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

				AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
				AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
				intentObject.Call<AndroidJavaObject>("setType", "image/png");

				AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
				currentActivity.Call("startActivity", intentObject);
			}
#endregion
		} finally {
			// Cleared after the intent is launched, or when the write or the intent fails, which lets
			// upload start a new capture.
			isProcessing = false;
		}
	}

	void Awake () {
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log("Platform not supported");
		}
	}



	void Update () {





		if(once){

			if(Input.touchCount > 0) {
				Touch touch = Input.touches[0];


				switch(touch.phase) {

				case TouchPhase.Began:

					break;



				}



			} else {

		

			}
		




		}

	}

	/// <summary>
	/// Time.timeScale 0 makes Time.deltaTime 0, so the time-based distance in OnGUI stops growing.
	/// Audio is paused and the pause component's stop flag is set.
	/// </summary>
	void call(){

		Time.timeScale = 0f;

		AudioListener.pause = true;

		GetComponent<pause>().stop = true;
	}



	/// <summary>
	/// Sets click on the ad script of Main Camera, then reloads the current scene, and the reload
	/// runs Start again on every component.
	/// </summary>
	public void restart(){

		GameObject.Find ("Main Camera").GetComponent<GoogleMobileAdsDemoScript> ().click = true;

		Application.LoadLevel (Application.loadedLevel);
	}



	/// <summary>
	/// Loads build index 1, whereas the fallback home button in OnGUI loads index 0.
	/// </summary>
	public void home(){

		GameObject.Find ("Main Camera").GetComponent<GoogleMobileAdsDemoScript> ().click = true;

		Application.LoadLevel (1);
	}



	public void like(){
		Application.OpenURL ("https://www.facebook.com/telvonex");
	}

	public void rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.telvonex.swimrun");
	}

	/// <summary>
	/// The result callback runs after the ad closes. Only ShowResult.Finished adds 500 to the
	/// stored coins; a failed or skipped ad adds nothing.
	/// </summary>
	public void playvideo(){

		if(Advertisement.IsReady("coins"))
		{
			int res;
			bool resultBool = true;
			var options = new ShowOptions { pause = true, resultCallback = result =>
				{
					switch (result)
					{
					case ShowResult.Failed:
						{
							resultBool = false;
							res = 2;
						}
						break;
					case ShowResult.Finished:
						{
							resultBool = true;
							PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 500);
						}
						break;
					case ShowResult.Skipped:
						{
							resultBool = false;
							res = 3;
						}
						break;

					}
				}
			};

			Advertisement.Show("coins", options);
		}
	
	}

	/// <summary>
	/// OnGUI can run several times per frame (layout and repaint events), so the distance counts
	/// only in the repaint, once a frame; every PlayerPrefs write here happens once per call.
	/// </summary>
	void OnGUI(){

		// A 1920x1080 screen gives a ratio of (1.5, 1.35). The layout is stretched to fill the
		// screen without keeping its aspect ratio.
		Vector2 ratio = new Vector2(Screen.width/native_width, Screen.height/native_height);

		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));

		// While once is true, the stored coin and key totals are drawn on every call, during and
		// outside a run.
		if (once) {


			// The skin is chosen on every call from CameraBG.IsDay, and the venice scene always
			// uses the night skin.
			if(GameObject.Find ("Main Camera").GetComponent<CameraBG>().IsDay ())
				GUI.skin = myskin;
			else
				GUI.skin = newskin2;



			if (Application.loadedLevelName == "venice") {
				GUI.skin = newskin2;
			}



			GUI.Label (new Rect (80, 60, 400, 200), PlayerPrefs.GetInt ("coins").ToString ());

			GUI.Label (new Rect(930,70,400,200), PlayerPrefs.GetInt ("key").ToString ());
		}

		// At 60 frames per second, one second of running adds about 1.0. Flying adds a further 6.0
		// per second (0.1 times 60 repaints), so the flying rate follows the frame rate.
		if (bg.gamestart && Event.current.type == EventType.Repaint) {
			timer += Time.deltaTime;
		} 

		// While flying, the distance grows by 0.1 per frame on top of the time-based growth.
		if ( GameObject.Find ("ride").GetComponent<touchmove> ().fly && Event.current.type == EventType.Repaint ) {
			timer += 0.1f;
		}


		// Truncation toward zero: a timer of 12.9 shows and scores as 12.
		long min = (long)timer;

		if(GameObject.Find ("Main Camera").GetComponent<CameraBG>().IsDay ())
			GUI.skin = myskin;
		else
			GUI.skin = newskin2;

		if (bg.gamestart) {

			if (Application.loadedLevelName == "venice") {
				GUI.skin = newskin2;
			}

			GUI.Label (new Rect (10, 10, 400, 200), min.ToString());
			GUI.Label (new Rect (610, 10, 400, 200), coin_collected.ToString ());

			GUI.Label (new Rect(1020,10,400,200), PlayerPrefs.GetInt ("key").ToString ());



			GUI.skin = m0;
			// The pause button sits in the top-right corner of the 1280-wide layout.
			if (GUI.Button (new Rect (1215, 10, 60, 60), "")) {

				call ();
			}


		}



		// While the key menu is open, the last stored score is shown in place of the live
		// distance.
		if (GetComponent<keyloader> ().keymenu) {


			if (Application.loadedLevelName == "venice") {
				GUI.skin = newskin2;
			}

			GUI.Label (new Rect (10, 10, 400, 200), PlayerPrefs.GetInt ("score").ToString());

			GUI.Label (new Rect (610, 10, 400, 200), coin_collected.ToString ());

			GUI.Label (new Rect(1020,10,400,200), PlayerPrefs.GetInt ("key").ToString ());

		}






		// Runs on every OnGUI call once the run has stopped and keyloader has set gameover. Steps
		// that must happen once are guarded by moved and addcoins.
		if (!bg.gamestart && gameover) {
		

			if (moved) {

				Vector3 coinpos = GameObject.Find ("coins").transform.position;
				// Keeps the y and z of "coins" and sets its x to the ride's x plus the final_coin
				// offset from its move component.
				coinpos.x = GameObject.Find ("ride").transform.position.x + GameObject.Find ("coins").GetComponent<move> ().final_coin;
				GameObject.Find ("coins").transform.position = coinpos;

				moved = false;



			}


			// On the first call this shows the total before the run's coins are added below. Later
			// calls show the total with them included.
			GameObject.Find ("cointext").GetComponent<Text> ().text = PlayerPrefs.GetInt ("coins").ToString ();

			GameObject.Find ("keytext").GetComponent<Text> ().text = PlayerPrefs.GetInt ("key").ToString ();

			// Rewritten on every call with the same value. High score takes the score when the
			// stored value is lower or equal: a stored 40 with min 55 becomes 55.
			PlayerPrefs.SetInt ("score", (int)min);
			if (PlayerPrefs.GetInt ("highscore") <= PlayerPrefs.GetInt ("score")) {
				PlayerPrefs.SetInt ("highscore", (int)min);

			}


			// Without this flag the run's coins would be added again on every GUI event while the
			// game-over screen is up.
			if (addcoins) {

				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + (int)coin_collected);

				addcoins = false;



			}


			if (Application.loadedLevelName == "scene" || Application.loadedLevelName == "venice" || Application.loadedLevelName == "amazon" || Application.loadedLevelName == "nepal" || Application.loadedLevelName == "cairo") {

				GameObject.Find ("GPanel").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);


				// The video button and its labels only appear when the coins video is ready.
				if(Advertisement.IsReady ("coins")) {
					GameObject.Find ("videobutton").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
					GameObject.Find ("t500").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
					GameObject.Find ("fish_gameover").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

				} else {

					GameObject.Find ("videobutton").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
					GameObject.Find ("t500").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
					GameObject.Find ("fish_gameover").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);

				}


				GameObject.Find ("currentscore").GetComponent<Text> ().text = PlayerPrefs.GetInt ("score").ToString ();

				GameObject.Find ("highscore").GetComponent<Text> ().text = PlayerPrefs.GetInt ("highscore").ToString ();

				GameObject.Find ("mvcscore").GetComponent<Text> ().text = PlayerPrefs.GetInt ("mvc").ToString ();




			} else {

			


				GUI.skin = newskin;

				GUI.Label (new Rect (400, 150, 500, 250), "--GAMEOVER--");



				GUI.Box (new Rect (370, 280, 630, 230), "SCORE | " + PlayerPrefs.GetInt("score").ToString() + "\nHIGHSCORE | " + PlayerPrefs.GetInt ("highscore").ToString());


				GUI.skin = m1;
				// Time.timeScale is global and survives a scene load, so it is restored to 1
				// before reloading. Otherwise the new run would start frozen if the game had been
				// paused.
				if (GUI.Button (new Rect (360, 550, 120, 120), "")) {

					Time.timeScale = 1f;

					GameObject.Find ("Main Camera").GetComponent<GoogleMobileAdsDemoScript> ().click = true;

					Application.LoadLevel (Application.loadedLevel);
				}



				GUI.skin = m2;
				// Resume restores time and audio and clears stop on this component.
				if (GUI.Button (new Rect (520, 550, 120, 120), "")) {

					Time.timeScale = 1f;
					stop = false;
				
					AudioListener.pause = false;

				}

				GUI.skin = m3;
				if (GUI.Button (new Rect (680, 550, 120, 120), "")) {


					Time.timeScale = 1f;

					GameObject.Find ("Main Camera").GetComponent<GoogleMobileAdsDemoScript> ().click = true;

					// Loads build index 0.
					Application.LoadLevel (0);

				}

				GUI.skin = m4;
				if (GUI.Button (new Rect (840, 550, 120, 120), "")) {


					Application.OpenURL ("https://play.google.com/store/apps/details?id=com.telvonex.swimrun");



				}


			}



		}







	}

}
