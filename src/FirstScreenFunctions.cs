/*
 * Drives the start menu by showing and hiding UI panels, found by name, through their scale: 1
 * shows a panel and 0 hides it. Start opens on the main panel with settings and instructions
 * hidden. The other public methods open external pages, load other scenes, or begin play by
 * setting start flags on the objects named watr and ride, moving coins and destroying the menu
 * canvas.
 */
using UnityEngine;

public class FirstScreenFunctions : MonoBehaviour {


	void Start () {

		ShowMainPanel ();
		GameObject instr = GameObject.Find ("iPanel");
		instr.GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);

	}
	/// <summary>
	/// Hides settings and shows the instructions, but leaves the main panel at whatever scale it
	/// already has.
	/// </summary>
	public void instruction(){
		GameObject settings = GameObject.Find ("SettingsPanel");
		settings.GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
		GameObject instr = GameObject.Find ("iPanel");
		instr.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
	}
	/// <summary>
	/// Shows the main panel again and hides the instructions.
	/// </summary>
	public void backfrominstruction(){
		GameObject mainmenu = GameObject.Find ("MainPanel");
		mainmenu.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);

		GameObject instr = GameObject.Find ("iPanel");
		instr.GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
	}

	public void ShowMainPanel(){
		GameObject mainmenu = GameObject.Find ("MainPanel");
		mainmenu.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);

		GameObject settings = GameObject.Find ("SettingsPanel");
		settings.GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);

	}

	public void ShowSettingsPanel(){
		GameObject mainmenu = GameObject.Find ("MainPanel");
		mainmenu.GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);

		GameObject settings = GameObject.Find ("SettingsPanel");
		settings.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
	}

	public void like(){
		Application.OpenURL("https://www.facebook.com/telvonex");
	}
	
	public void rate(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.telvonex.swimrun");
	}
	public void market(){
		Application.LoadLevel ("market");
	}
	public void credits(){
		// Saves the current scene index under lastlevel before Credits is loaded.
		PlayerPrefs.SetInt ("lastlevel", Application.loadedLevel);

		Application.LoadLevel ("Credits");

	}
	public void StartGame(){
		Debug.Log("start");
		// Keeps the coins' y and z and replaces only x, with 27.3.
		Vector3 coinpos = new Vector3 (27.3f,GameObject.Find("coins").transform.position.y,GameObject.Find("coins").transform.position.z);
		GameObject.Find ("watr").GetComponent<bglooper> ().gamestart = true;
		GameObject.Find("ride").GetComponent<velocity>().velostart=true;
		GameObject.Find ("watr").GetComponent<guiloader> ().once = false;
		GameObject.Find ("coins").transform.position = coinpos;
		GameObject mainmenu = GameObject.Find ("MainPanel");
		mainmenu.GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
		
		GameObject settings = GameObject.Find ("SettingsPanel");
		settings.GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
		// Removes the whole menu canvas and the object named monkey_island once play begins.
		Destroy (GameObject.Find ("Canvas"));
		Destroy (GameObject.Find ("monkey_island"));
	}

}
