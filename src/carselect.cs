/*
 * Shows a swipeable carousel of car images drawn with immediate-mode GUI. The player can unlock
 * cars with coins kept in PlayerPrefs, and can watch a rewarded video ad for more coins. Awake
 * sizes imgRect from img[0] and sets up the SwipeControlXY so one image width is one swipe step.
 * Start then reads the car1 to car9 flags and swaps unlocked textures in from picunlock. OnGUI
 * draws around swipeCtrl.smoothValue.x and stores the rounded value in imagenumber, which
 * runlevel, unlocklevel and buylevel read. Panels are shown and hidden by setting their scale to
 * one or zero, and showimage gates the carousel and its buttons.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class carselect : MonoBehaviour {

	public SwipeControlXY swipeCtrl;
	public Texture2D[] img = new Texture2D[0];
	public bool centerMatrixOnScreen = true;
	public Vector3 matrixPosition = Vector3.zero;
	Quaternion quat = Quaternion.identity;
	Matrix4x4 matrix = Matrix4x4.identity;
	public Texture2D[] dot = new Texture2D[2];
	public Texture2D[] picunlock;
	public bool showimage;
	/// <summary>
	/// Indexed like img: entry i is 1 when car i is unlocked. Start loads entries 1 to 9, so the
	/// array needs at least ten slots.
	/// </summary>
	public int[] locklevel;
	/// <summary>
	/// Offset by one against img: the price of car i is pricelevel[i-1], and levelname and
	/// picunlock use the same offset.
	/// </summary>
	public int[] pricelevel;
	public string[]levelname;
	public Texture2D imgname;
	/// <summary>
	/// Rounded carousel position. It is set only in the one-at-a-time branch of OnGUI, and only
	/// while showimage is true.
	/// </summary>
	public int imagenumber;
	public Rect imgRect;

	Vector3 prevMatrixPosition;

	public float matrixAngle;
	float previousAngle;

	public bool expandInputAreaToFullWidth;
	public bool displayAll;
	public Vector2 dotRelativeCenterPos;
	public bool debug;
	public GUIStyle debugBoxStyle;

	public float native_width=1280;
	public float native_height=800;
	public GUISkin newskin2;
	void Start () {

		// GetInt returns 0 when the key is absent, so the grant of 250 coins and 5 keys happens on
		// the first run only, after which firsttimer is 1.
		if (PlayerPrefs.GetInt ("firsttimer") == 0) {

			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 250);
			PlayerPrefs.SetInt ("key", PlayerPrefs.GetInt ("key") + 5);
			PlayerPrefs.SetInt ("firsttimer", 1);
		
		}

		// Zero scale hides the purchase and video panels until a button handler scales them back
		// to one.
		GameObject.Find ("Panel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("videopanel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);

		locklevel [1] = PlayerPrefs.GetInt ("car1");
		locklevel [2] = PlayerPrefs.GetInt ("car2");
		locklevel [3] = PlayerPrefs.GetInt ("car3");
		locklevel [4] = PlayerPrefs.GetInt ("car4");
		locklevel [5] = PlayerPrefs.GetInt ("car5");
		locklevel [6] = PlayerPrefs.GetInt ("car6");
		locklevel [7] = PlayerPrefs.GetInt ("car7");
		locklevel [8] = PlayerPrefs.GetInt ("car8");
		locklevel [9] = PlayerPrefs.GetInt ("car9");
		// load
		if (PlayerPrefs.GetInt ("car1") == 1) {
		
			// Textures are swapped only for indices 1 to 9. img[0] keeps its texture, which Awake
			// has already used to size imgRect.
			img[1]=picunlock[0];
		
		
		}
		if (PlayerPrefs.GetInt ("car2") == 1) {
			
			img[2]=picunlock[1];
			
			
		}
		if (PlayerPrefs.GetInt ("car3") == 1) {
			
			img[3]=picunlock[2];
			
		}
		if (PlayerPrefs.GetInt ("car4") == 1) {
			
			img[4]=picunlock[3];
			
			
		} 
		if (PlayerPrefs.GetInt ("car5") == 1) {
			
			img[5]=picunlock[4];
			
			
		} 
		if (PlayerPrefs.GetInt ("car6") == 1) {
			
			img[6]=picunlock[5];
			
		}
		if (PlayerPrefs.GetInt ("car7") == 1) {
			
			img[7]=picunlock[6];
			
			
		}
		if (PlayerPrefs.GetInt ("car8") == 1) {
			
			img[8]=picunlock[7];
			
			
		}
		if (PlayerPrefs.GetInt ("car9") == 1) {
			
			img[9]=picunlock[8];
		}

		showimage = true;
	
	}

	void  Awake (){

	


		if (Advertisement.isSupported ) {
			Advertisement.Initialize("YOUR_GAME_ID",false);
		} else {
			Debug.Log("Platform not supported");
		}


	
	
	
	
	
	
		if ( ! swipeCtrl ) {
			swipeCtrl = gameObject.GetComponent<SwipeControlXY>();
		}
		
		// A zero rect means none was set in the inspector. The default centres the first image on
		// the matrix origin, so a 400x300 image gives (-200, -150, 400, 300).
		if ( imgRect == new Rect( 0,0,0,0 ) ) {
			imgRect = new Rect( -img[0].width*0.5f, -img[0].height*0.5f, img[0].width, img[0].height );
		}
		

		
		// set value between images
		swipeCtrl.pxDistBetweenValues.x = img[0].width;
		// One image width of drag moves the value by one, and values run from 0 to img.Length-1,
		// so each value is an image index. The y axis gets a zero step and a zero maximum.
		swipeCtrl.pxDistBetweenValues.y = 0;
		swipeCtrl.maxValue.x = img.Length-1;
		swipeCtrl.maxValue.y = 0;

		
		// set active Area for swipe
		if( expandInputAreaToFullWidth ) {
			// With the wider option, swipes count anywhere across the screen width inside the
			// image's vertical band, centred on the matrix origin.
			swipeCtrl.SetActiveArea(new Rect(-Screen.width*0.5f, imgRect.y, Screen.width, imgRect.height));
		} else {
			swipeCtrl.SetActiveArea(imgRect);
		}
		swipeCtrl.CalculateEdgeRectsFromActiveArea(imgRect);
		// Setup is called last, after the distances, bounds and areas have been set.
		swipeCtrl.Setup();
		
		
		// sets value if not setup
		if ( dotRelativeCenterPos == Vector2.zero ) {
			// By default the dot row sits 14 units below the image's bottom edge.
			dotRelativeCenterPos.y = imgRect.height*0.5f + 14;
		}
		// Converts the offset into matrix coordinates measured from the image centre. With the
		// 400x300 example and the default offset, the result is (0, 164).
		dotRelativeCenterPos = new Vector2( imgRect.x+imgRect.width*0.5f+dotRelativeCenterPos.x, imgRect.y+imgRect.height*0.5f+dotRelativeCenterPos.y);
		
		
		// center the Matrix
		if ( centerMatrixOnScreen ) {
			// Added to any offset set in the inspector. Awake runs once, so the half-screen shift
			// is applied once.
			matrixPosition.x += Mathf.Round( Screen.width * 0.5f );	// adding pos to x
			matrixPosition.y += Mathf.Round( Screen.height * 0.5f );// adding pos to y
		}
	}



	public void runlevel(){
		// Stored before the lock check, so a locked car is still saved as the selection.
		PlayerPrefs.SetInt ("select_car", imagenumber);
		if (locklevel [imagenumber ] == 1) {
		
			// Sets nlevel on the main camera's GoogleMobileAdsDemoScript before the market scene
			// loads.
			GameObject.Find("Main Camera").GetComponent<GoogleMobileAdsDemoScript>().nlevel =true;
			Application.LoadLevel ("market");

		} 

		else {

			unlocklevel ();

		}



	}

	public void unlocklevel(){
		int shortfall;
		string shortfalltext = string.Empty;
		// imagenumber comes from the carousel, so it names the car that was last centred on
		// screen.
		if (locklevel [imagenumber ] == 0) {
		
			GameObject.Find ("Panel").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
			GameObject.Find ("back").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			showimage = false;
			// Example: a price of 1000 with 250 coins gives a shortfall of 750. The unlock button
			// is hidden, get-coins is shown, and the text gains a line asking for 750 more.
			if (pricelevel [imagenumber - 1] > PlayerPrefs.GetInt ("coins")) {
				shortfall = pricelevel [imagenumber - 1] - PlayerPrefs.GetInt ("coins");

				GameObject.Find ("unlock").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
				GameObject.Find ("getcoins").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
				shortfalltext="\nYOU NEED EXTRA " + shortfall.ToString()+"\nFISHCOINS";
			} else {
				GameObject.Find ("getcoins").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
				// The unlock button is shown only when the coins cover the price, and buylevel
				// itself does no check.
				GameObject.Find ("unlock").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
			}
			GameObject.Find ("Textpanel").GetComponent<Text> ().text ="UNLOCK  "+levelname[imagenumber -1]+"\nYOU NEED  " + pricelevel [imagenumber - 1].ToString()+"\nFISHCOINS"+shortfalltext;

		} else {

				// The already-unlocked case hides every purchase button and shows only back.
				showimage = false;
				GameObject.Find ("Textpanel").GetComponent<Text> ().text ="ALREADY UNLOCKED";
						GameObject.Find ("Panel").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
						GameObject.Find ("back").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
			GameObject.Find ("getcoins").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("unlock").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("cancel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);


		}



	}

	public void backlevel(){
	
	 
	
		// Restores the three purchase buttons to full scale, so the next unlocklevel starts from a
		// known layout and hides only what it needs.
		showimage = true;
		GameObject.Find ("getcoins").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("unlock").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("cancel").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("Panel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
	
	}

	public void cancel(){
		GameObject.Find ("Panel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			// showimage is left false, so the carousel stays hidden behind the video panel until
			// backvideo sets it.
			GameObject.Find ("videopanel").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("back_video").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("unity_video").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
	
	}

	public void playvideo(){





		// "coins" is the ad placement. When no ad is ready, the player only sees a message.
		if (Advertisement.IsReady("coins"))


		{


			// pause asks the ads library to pause the game during playback. The callback receives
			// the result once the ad ends.
			var options = new ShowOptions { pause = true,resultCallback = result  =>
			{

					switch (result)
					{

					case ShowResult.Finished:


					
					GameObject.Find ("videotext").GetComponent<Text> ().text = "CONGRATULATIONS U GET 500 FISHCOINS" ;
						// Coins go straight to PlayerPrefs, and OnGUI reads the balance every
						// frame, so the new total appears at once.
						PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt("coins") + 500);

					break;
					
				case ShowResult.Failed:
					GameObject.Find ("videotext").GetComponent<Text> ().text = "PLAYBACK ERROR" ;
					break;
					
				case ShowResult.Skipped:
					GameObject.Find ("videotext").GetComponent<Text> ().text = "YOU SKIPPED SORRY :( " ;

					break;
					}
				} };
			Advertisement.Show ("coins", options);


		}
		else {
			GameObject.Find ("videotext").GetComponent<Text> ().text = "INTERNET ERROR" ;
		}
	}
	
	public void backvideo(){
	
		
		GameObject.Find ("videopanel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		showimage = true;
	}


public void buylevel(){

		// Example: car 3 with pricelevel[2] = 400 and 1000 coins leaves 600, sets car3 to 1 and
		// swaps in picunlock[2].
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - pricelevel [imagenumber - 1]);
		showimage = true;
		GameObject.Find ("Panel").GetComponent<RectTransform> ().localScale = new Vector3 (0,0, 0);

		// Only images 1 to 9 have a saved flag. For any other number, default writes nothing, but
		// the lock and texture in memory still change below.
		switch (imagenumber) {

		case 1:
				PlayerPrefs.SetInt ("car1", 1);
			
			
			break;


		case 2:
				PlayerPrefs.SetInt ("car2", 1);
			
			break;


		case 3:
				PlayerPrefs.SetInt ("car3", 1);
			
			break;

		case 4:
				PlayerPrefs.SetInt ("car4", 1);

			break;
		case 5:
				PlayerPrefs.SetInt ("car5", 1);
			break;
		case 6:
				PlayerPrefs.SetInt ("car6", 1);
			
			break;
		case 7:
				PlayerPrefs.SetInt ("car7", 1);
			
			break;
		case 8:
				PlayerPrefs.SetInt ("car8", 1);
			
			break;
		case 9:
				PlayerPrefs.SetInt ("car9", 1);
			
			break;
		default:

			break;
		}

		// Brings the in-memory state in line with the saved flag, so the carousel and runlevel see
		// the unlock without reloading.
		locklevel [imagenumber ] = 1;
		img [imagenumber ] = picunlock [imagenumber - 1];

}

	public void cancellevel(){
		
		
		GameObject.Find ("Panel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		
		
		showimage = true;
		
	}
	
	// Update is called once per frame
	void Update () {

		// Runs every frame, so Button and Button1 follow showimage without each handler having to
		// toggle them.
		if (showimage) {
			GameObject.Find ("Button").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
			GameObject.Find ("Button1").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		} else {
			GameObject.Find ("Button").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("Button1").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		}
	
	}

	void OnGUI () {

		// Scales the GUI from a 1280x800 layout; on a 1920x1200 screen the ratio is (1.5, 1.5).
		Vector2 ratio=new Vector2(Screen.width/native_width,Screen.height/native_height);
		GUI.matrix  =Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(ratio.x,ratio.y,1));
		GUI.skin = newskin2;
		


		// Drawn before the carousel matrix is applied, so the coin count stays at a fixed spot in
		// the scaled layout.
		GUI.Label (new Rect (80, 60, 400, 200), PlayerPrefs.GetInt ("coins").ToString ());






		// Rebuilt only when angle or position changes, so on the first frame it happens if
		// centering moved the position off zero. The new matrix also goes to the swipe controller,
		// so its input areas line up with what is drawn.
		if ( matrixAngle != previousAngle || matrixPosition != prevMatrixPosition ) {
			quat.eulerAngles = new Vector3( 0,0,matrixAngle );
			
			previousAngle = matrixAngle;
			// update matrix
			matrix = Matrix4x4.TRS(matrixPosition, quat, new Vector3(ratio.x,ratio.y,1));
			
			prevMatrixPosition = matrixPosition;
			// update matrix in controller script
			swipeCtrl.matrix = matrix;
		}
		
		// swap out the matrix.
		GUI.matrix = matrix;
		
		
		if (showimage) {
			if ( displayAll ) {	// displays all elements
		
				// Lays every image side by side, shifted left by the swipe value times one image
				// width.
				for ( int i = 0; i < img.Length; i++ ) {
					GUI.DrawTexture( new Rect( imgRect.x+imgRect.width*i - swipeCtrl.smoothValue.x*imgRect.width, imgRect.y, imgRect.width, imgRect.height ), img[i] );
				}
			}
		
			else {	// displays only one at a time
				// fraction, (-0.5 to 0.5)
				float modX = (swipeCtrl.smoothValue.x-Mathf.Round(swipeCtrl.smoothValue.x));
		
				// current pos
				float x = imgRect.x-modX*imgRect.width;
		
		
				// CENTER TEX
				if ( Mathf.Round(swipeCtrl.smoothValue.x) >= 0 && Mathf.Round(swipeCtrl.smoothValue.x) < img.Length ) {
		
					// alpha
					GUI.color = new Color(1,1,1,1-Mathf.Abs(modX));
		
					// draw texture
					GUI.DrawTexture( new Rect( x, imgRect.y, imgRect.width, imgRect.height), img[(int)Mathf.Round (swipeCtrl.smoothValue.x)] );
				}
		
		
				
				// LEFT TEX 
				GUI.color = new Color(1,1,1,-modX);
				// Example with smoothValue.x at 2.3: it rounds to 2 and modX is 0.3. Image 2 is
				// drawn 0.3 widths left at alpha 0.7, and this left image gets alpha -0.3 and is
				// skipped.
				if ( GUI.color.a > 0 && Mathf.Round(swipeCtrl.smoothValue.x)-1 >= 0 && Mathf.Round(swipeCtrl.smoothValue.x)-1 < img.Length ) {
		
					// draw texture
					GUI.DrawTexture( new Rect( x - imgRect.width, imgRect.y, imgRect.width, imgRect.height), img[(int)Mathf.Round (swipeCtrl.smoothValue.x)-1] );
				}
		
		
		
				// RIGHT TEX
				GUI.color = new Color(1,1,1,modX);
				// The right neighbour appears only when the value is past the rounded index, with
				// alpha equal to the fraction. The bound check skips it at the last image.
				if ( GUI.color.a > 0 && Mathf.Round(swipeCtrl.smoothValue.x)+1 < img.Length && Mathf.Round(swipeCtrl.smoothValue.x)+1 >= 0 ) {
		
					// draw texture
					GUI.DrawTexture( new Rect( x + imgRect.width, imgRect.y, imgRect.width, imgRect.height), img[(int)Mathf.Round (swipeCtrl.smoothValue.x)+1] );
				}
				
				
				
				// FULL ALPHA
				GUI.color = new Color(1,1,1,1);
		

		// Both follow the nearest whole value, so the selection switches once a swipe passes
		// halfway between two images.
		imgname=img [(int)Mathf.Round (swipeCtrl.smoothValue.x)];
		imagenumber =(int)Mathf.Round (swipeCtrl.smoothValue.x);

	
			}
			// draw dots
			if ( dot.Length > 0 ) {
		
				// The dot row is centred on dotRelativeCenterPos. With ten images and 16-wide dots
				// it starts 80 units left of centre, dots sit one width apart, and the current
				// index uses dot[1].
				for ( int i = 0; i < img.Length; i++ ) {
					// current?
					bool cur = false;
					if ( i == Mathf.Round(swipeCtrl.smoothValue.x) ) {
						cur = true;
					}
		
		
					// draw
					if ( ! cur ) {
						GUI.DrawTexture( new Rect( dotRelativeCenterPos.x-img.Length*dot[0].width*0.5f+i*dot[0].width, Mathf.Round(dotRelativeCenterPos.y-dot[0].height*0.5f), dot[0].width, dot[0].height ), dot[0] );
					} else {
						GUI.DrawTexture( new Rect( Mathf.Round(dotRelativeCenterPos.x-img.Length*dot[0].width*0.5f+i*dot[0].width), Mathf.Round(dotRelativeCenterPos.y-dot[0].height*0.5f), dot[0].width, dot[0].height ), dot[1] );
					}
				}
			}

			// The debug overlay draws the origin, the image rect, the edge click rects and the
			// active area in matrix space, then labels the mouse position.
			if ( debug ) {
			GUI.Box( new Rect(-2, -2, 4, 4), GUIContent.none, debugBoxStyle );
		
			// active area
			GUI.Box( imgRect, "imgRect with matrix", debugBoxStyle );
			GUI.Box( swipeCtrl.leftEdgeRectForClickSwitch, "<<", debugBoxStyle );
			GUI.Box( swipeCtrl.rightEdgeRectForClickSwitch, ">>", debugBoxStyle );
			GUI.Box( swipeCtrl.activeArea, "activeArea", debugBoxStyle );
		
			// mouse cursor pos
			GUI.matrix = Matrix4x4.identity;
			// Drawn under the identity matrix so the label follows the raw mouse. The second y is
			// flipped because GUI y runs downward.
			GUI.Label(new Rect( Input.mousePosition.x+15, Screen.height - Input.mousePosition.y - 15, 200, 100), "screen-mouse: "+Input.mousePosition.x+", "+Input.mousePosition.y+"\nscreen-touch + gui: "+Input.mousePosition.x+", "+(Screen.height-Input.mousePosition.y) );
		
		
			// position on matrix
			Vector3 mousePos = new Vector3( Input.mousePosition.x-Screen.width*0.5f, Input.mousePosition.y-Screen.height*0.5f, 0 );
			// Maps the mouse position, measured from screen centre, through the swipe controller's
			// matrix.
			Vector3 relativeMousePos = swipeCtrl.matrix.MultiplyPoint3x4( mousePos );
		
			Vector2 mouseMatrixMouse = new Vector2( relativeMousePos.x - Screen.width*0.5f, relativeMousePos.y - Screen.height*0.5f );
			Vector2 mouseMatrixTouch = new Vector2( relativeMousePos.x - Screen.width*0.5f, Screen.height - relativeMousePos.y - Screen.height*0.5f );
		
			// label
			GUI.Label(new Rect(Input.mousePosition.x+15, Screen.height - Input.mousePosition.y+15, 200, 100), "matrix-mouse: "+Mathf.Round(mouseMatrixMouse.x)+", "+Mathf.Round(mouseMatrixMouse.y)+"\nmatrix-touch + gui: "+Mathf.Round(mouseMatrixTouch.x)+", "+Mathf.Round(mouseMatrixTouch.y) );
			}
		}
	}
	
}
