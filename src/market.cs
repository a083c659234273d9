/*
 * Runs the upgrade shop: three upgrade lines of ten levels, a key purchase, and a rewarded video
 * that grants coins. Levels, coins and keys live in PlayerPrefs under "tank", "fly", "invi",
 * "coins" and "key". The next level's price is the entry at current level + 1 in the matching
 * public array. Panels are shown and hidden by scaling between one and zero instead of
 * deactivating them, so GameObject.Find, which only sees active objects, can still reach them
 * later.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class market : MonoBehaviour {
	public int[] tankmarket;
	public int[] flymarket;
	public int[] invikmarket;
	public GUISkin newskin2;
	public float native_width = 1280;
	public float native_height = 800;
	// Use this for initialization
	#region Private Members
	void Start () {
	
	
		// Keys that were never saved read as 0.
		GameObject.Find("ltext").GetComponent<Text>().text=PlayerPrefs.GetInt("key").ToString();
		GameObject.Find("ctext").GetComponent<Text>().text=PlayerPrefs.GetInt("coins").ToString();
		GameObject.Find ("videopanel").GetComponent<RectTransform> ().localScale = new Vector3(0,0,0);
		GameObject.Find ("notenough").GetComponent<RectTransform> ().localScale = new Vector3(0,0,0);
		// The label shows the next level out of ten and its price: a saved tank of 2 gives "3/10"
		// and tankmarket[3].
		GameObject.Find("Text 2").GetComponent<Text>().text = (PlayerPrefs.GetInt("tank")+1)+"/10\n"+tankmarket[PlayerPrefs.GetInt("tank")+1];

		GameObject.Find("Text 0").GetComponent<Text>().text = (PlayerPrefs.GetInt("fly")+1)+"/10\n"+flymarket[PlayerPrefs.GetInt("fly")+1];

		GameObject.Find("Text 1").GetComponent<Text>().text = (PlayerPrefs.GetInt("invi")+1)+"/10\n"+invikmarket[PlayerPrefs.GetInt("invi")+1];

		// Level 9 is the top, so the label is replaced with COMPLETED.
		if(PlayerPrefs.GetInt("tank")>=9)
		{
			GameObject.Find("Text 2").GetComponent<Text>().text = (PlayerPrefs.GetInt("tank")+1)+"/10\nCOMPLETED";
		}

		Debug.Log (PlayerPrefs.GetInt("fly"));
		if(PlayerPrefs.GetInt("fly")>=9)
		{
			GameObject.Find("Text 0").GetComponent<Text>().text = (PlayerPrefs.GetInt("fly")+1)+"/10\nCOMPLETED";
		}

		if(PlayerPrefs.GetInt("invi")>=9)
		{
			GameObject.Find("Text 1").GetComponent<Text>().text = (PlayerPrefs.GetInt("invi")+1)+"/10\nCOMPLETED";
		}
	}
    #endregion
    /// <summary>
    /// Awake runs before Start, so the ads service is set up before any video can be requested; the
    /// false argument turns test mode off.
    /// </summary>
    void Awake()
    {
        // Initialize the Ads service.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
    }

	public void playvideo()
	{
		int res = 0;
		// With no ad ready for the "coins" placement nothing is shown and the text reports an
		// error.
		if(Advertisement.IsReady("coins"))
		{
			bool resultBool = true;
			Advertisement.Show("coins", new ShowOptions
			                   {
				pause = true,
				resultCallback = result => {
					switch(result)
					{
					case ShowResult.Finished:
						resultBool = true;
						GameObject.Find("videotext").GetComponent<Text>().text = "CONGRATULATIONS U GET 500 FISHCOINS";
						PlayerPrefs.SetInt("coins",(PlayerPrefs.GetInt("coins")+500));
						break;
					case ShowResult.Failed:
						resultBool = false;res = 2;
						GameObject.Find("videotext").GetComponent<Text>().text = "PLAYBACK ERROR";
						break;
					case ShowResult.Skipped:
						resultBool = false;res = 3;
						GameObject.Find("videotext").GetComponent<Text>().text = "YOU SKIPPED SORRY :( ";
						break;
						
					}
				}
			});
		}
		else{
			GameObject.Find("videotext").GetComponent<Text>().text = "INTERNET ERROR";
		}
	}
	public void backvideo()
	{
		GameObject.Find ("videopanel").GetComponent<RectTransform> ().localScale = new Vector3(0,0,0);
	}
 	public void videomenu()
	{
		GameObject.Find ("videopanel").GetComponent<RectTransform> ().localScale = new Vector3(1,1,1);
	}

	/// <summary>
	/// OnGUI runs at least once per drawn frame, so coins granted by the video callback or spent in
	/// a purchase show up without further calls.
	/// </summary>
	void OnGUI () {
	
		GameObject.Find("ctext").GetComponent<Text>().text=PlayerPrefs.GetInt("coins").ToString();

	}

	public void buytank()
	{
		// Both blocks require level < 9, so a maxed line neither charges nor shows the shortage
		// panel. The first block changes nothing, so exactly one of the two applies. With 300
		// coins, tank 0 and tankmarket[1] = 200, coins drop to 100, tank becomes 1 and the label
		// shows "2/10" with tankmarket[2].
		if(PlayerPrefs.GetInt("tank")<9)
		if((PlayerPrefs.GetInt("coins")<tankmarket[PlayerPrefs.GetInt("tank")+1]))
		{
			GameObject.Find ("notenough").GetComponent<RectTransform> ().localScale = new Vector3(1,1,1);
			GameObject.Find("Textnot").GetComponent<Text>().text = "NOT ENOUGH FISHCOINS";
		}
		if(PlayerPrefs.GetInt("tank")<9)
		if((PlayerPrefs.GetInt("coins")>=tankmarket[PlayerPrefs.GetInt("tank")+1]))
		{
			PlayerPrefs.SetInt("coins",(PlayerPrefs.GetInt("coins")-tankmarket[PlayerPrefs.GetInt("tank")+1]));
			PlayerPrefs.SetInt("tank",PlayerPrefs.GetInt("tank")+1);
			GameObject.Find("Text 2").GetComponent<Text>().text = (PlayerPrefs.GetInt("tank")+1)+"/10\n"+tankmarket[PlayerPrefs.GetInt("tank")+1];
			
		}

	// A purchase that lifts the level to 9 has its freshly written label replaced here with
	// COMPLETED.
	if(PlayerPrefs.GetInt("tank")>=9)
		{
		GameObject.Find("Text 2").GetComponent<Text>().text = (PlayerPrefs.GetInt("tank")+1)+"/10\nCOMPLETED";
	}


	}
	/// <summary>
	/// Same flow as buytank, using the "fly" level, flymarket and the "Text 0" label.
	/// </summary>
	public void buyfly()
	{
		if(PlayerPrefs.GetInt("fly")<9)
		if((PlayerPrefs.GetInt("coins")<flymarket[PlayerPrefs.GetInt("fly")+1]))
		{
			GameObject.Find ("notenough").GetComponent<RectTransform> ().localScale = new Vector3(1,1,1);
			GameObject.Find("Textnot").GetComponent<Text>().text = "NOT ENOUGH FISHCOINS";
		}
		if(PlayerPrefs.GetInt("fly")<9)
			if((PlayerPrefs.GetInt("coins")>=flymarket[PlayerPrefs.GetInt("fly")+1]))
		{
			PlayerPrefs.SetInt("coins",(PlayerPrefs.GetInt("coins")-flymarket[PlayerPrefs.GetInt("fly")+1]));
			PlayerPrefs.SetInt("fly",PlayerPrefs.GetInt("fly")+1);

			GameObject.Find("Text 0").GetComponent<Text>().text = (PlayerPrefs.GetInt("fly")+1)+"/10\n"+flymarket[PlayerPrefs.GetInt("fly")+1];
			
		}
		if(PlayerPrefs.GetInt("fly")>=9)
		{
			GameObject.Find("Text 0").GetComponent<Text>().text = (PlayerPrefs.GetInt("fly")+1)+"/10\nCOMPLETED";
		}
	}

	public void nextlevel()
	{
		GameObject.Find ("Main Camera").GetComponent<GoogleMobileAdsDemoScript> ().nlevel = true;
		Application.LoadLevel("SwipeControlXYHorizontal");
	}

	public void carlevel()
	{
		GameObject.Find ("Main Camera").GetComponent<GoogleMobileAdsDemoScript> ().nlevel = true;
		Application.LoadLevel("car_select");
	}

	/// <summary>
	/// Same flow as buytank, using the "invi" level, invikmarket and the "Text 1" label.
	/// </summary>
	public void buyinvi()
	{
		if(PlayerPrefs.GetInt("invi")<9)
		if((PlayerPrefs.GetInt("coins")<invikmarket[PlayerPrefs.GetInt("invi")+1]))
		{
			GameObject.Find ("notenough").GetComponent<RectTransform> ().localScale = new Vector3(1,1,1);
			GameObject.Find("Textnot").GetComponent<Text>().text = "NOT ENOUGH FISHCOINS";
		}
		if(PlayerPrefs.GetInt("invi")<9)
			if((PlayerPrefs.GetInt("coins")>=invikmarket[PlayerPrefs.GetInt("invi")+1]))
		{
			PlayerPrefs.SetInt("coins",(PlayerPrefs.GetInt("coins")-invikmarket[PlayerPrefs.GetInt("invi")+1]));
			PlayerPrefs.SetInt("invi",PlayerPrefs.GetInt("invi")+1);
			
			GameObject.Find("Text 1").GetComponent<Text>().text = (PlayerPrefs.GetInt("invi")+1)+"/10\n"+invikmarket[PlayerPrefs.GetInt("invi")+1];
			
		}

		if(PlayerPrefs.GetInt("invi")>=9)
		{
			GameObject.Find("Text 1").GetComponent<Text>().text = (PlayerPrefs.GetInt("invi")+1)+"/10\nCOMPLETED";
		}

	}

	public void cancel()
	{
		GameObject.Find ("notenough").GetComponent<RectTransform> ().localScale = new Vector3(0,0,0);
	}

	public void comingsoon()
	{
		// Only changes the message text; the panel stays hidden unless something else scaled it
		// up.
		GameObject.Find("Textnot").GetComponent<Text>().text = "COMING SOON";
	}

	public void buykey()
	{
	// Keys cost a flat 500 coins each with no upper limit.
	if(PlayerPrefs.GetInt("coins")>=500)
	{
			PlayerPrefs.SetInt("coins",(PlayerPrefs.GetInt("coins")-500));
			PlayerPrefs.SetInt("key",(PlayerPrefs.GetInt("key")+1));
			GameObject.Find("ltext").GetComponent<Text>().text=PlayerPrefs.GetInt("key").ToString();
	}
	else
		{
			GameObject.Find ("notenough").GetComponent<RectTransform> ().localScale = new Vector3(1,1,1);
			GameObject.Find("Textnot").GetComponent<Text>().text = "NOT ENOUGH FISHCOINS";
		}
	}
	// Update is called once per frame
	void Update () {
	
	}

	#region User Controls

	#endregion User Controls

	#region Helper Methods

	#endregion Helper Methods
}
