/*
 * Runs the offer to continue a lost run by spending keys. While keymenu is true, a 5-second
 * countdown and the key cost are shown. Then either playagain resumes the run, or the countdown or
 * load_gameover hides the menu and sets guiloader.gameover on this GameObject. played counts
 * continues and indexes keyvalue, so each continue can cost a different amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class keyloader: MonoBehaviour {


	/// <summary>
	/// Indexed by played, which runs from 0 up to 5, so it needs at least six entries.
	/// </summary>
	public int[] keyvalue;

	public int played;

	public float resume;
	public float timer;

	public bool keymenu;

	// Use this for initialization
	void Start () {
	
		keymenu = false;
		timer = 5f;
		played = 0;

		GameObject.Find ("close").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);

	}


	/// <summary>
	/// Hides by zero scale so the objects stay active and GameObject.Find can reach them again.
	/// </summary>
	public void hidemenu(){

		GameObject.Find ("Keymenu").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("close").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("Panel").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("keybutton").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("playagain").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("multiplier").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("texttimer").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
	}


	public void playagain(){


		GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("watr").GetComponent<bglooper> ().gamestart = true;

		// Starting the fly-invisibility timer at 2, against invisible_power's 5-second limit,
		// leaves the ride half-transparent for about 3 seconds.
		GameObject.Find ("ride").GetComponent<invisible_power> ().flyinvisbletime = 2f;
		GameObject.Find ("ride").GetComponent<invisible_power> ().flyinvisible = true;

		GameObject.Find ("ride").GetComponent<SpriteRenderer>().sprite = GameObject.Find ("ride").GetComponent<life>().ridepic[PlayerPrefs.GetInt("select_car")];
		GameObject.Find ("ride").GetComponent<PolygonCollider2D> ().enabled = true;


		Color alpha = GameObject.Find ("ride").GetComponent<SpriteRenderer> ().color;
		alpha.a = 0.5f;
		GameObject.Find ("ride").GetComponent<SpriteRenderer> ().color = alpha;



		
		// Keys are deducted before played advances: the first continue costs keyvalue[0], and the
		// sixth and later ones cost keyvalue[5]. The stored key count is not clamped at zero.
		PlayerPrefs.SetInt ("key", PlayerPrefs.GetInt ("key") - keyvalue[played]);

		if (played < 5) {
			played += 1;
		}

		keymenu = false;
		timer = 5f;
		hidemenu ();



		// Keeps the ride's x, lifts it to y 6.88 and sets setjump on touchmove.
		Vector3 position = new Vector3 (GameObject.Find ("ride").transform.position.x, 6.88f, 0);

		GameObject.Find ("ride").transform.position = position;

		GameObject.Find ("ride").GetComponent<touchmove>().setjump = true;


	}



	public void load_gameover(){
		hidemenu ();
		keymenu = false;
		timer = 5f;
		GetComponent<guiloader> ().gameover = true;

	}


	// Update is called once per frame
	void Update () {
	
		if (keymenu) {


			timer -= Time.deltaTime;

			if (timer < 0) {

				// Reset to 5 so the next key offer starts a full countdown.
				timer = 5f;

				keymenu = false;
				hidemenu ();

				//game over

				GetComponent<guiloader> ().gameover = true;


			}


			// CeilToInt shows 4.2 seconds as 5 and 0.1 as 1.
			GameObject.Find ("texttimer").GetComponent<Text> ().text = Mathf.CeilToInt (timer).ToString();

			GameObject.Find ("multiplier").GetComponent<Text> ().text = "x " + keyvalue[played].ToString();


		}



	}
}
