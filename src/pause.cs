/*
 * Clicking this object freezes the game: timeScale goes to 0, audio pauses and stop is set, after
 * which OnGUI keeps pause_panel at full scale. unpause, restart and home each restore timeScale 1
 * and audio; unpause hides the panel by scaling it to zero, restart reloads the current level, and
 * home loads build index 1. like and rate open web pages.
 */
using UnityEngine;

public class pause : MonoBehaviour {
	public bool stop;
	public GUISkin m0;
	public GUISkin m1;
	public GUISkin m2;
	public GUISkin m3;
	public GUISkin m4;
	public GameObject x;
	public float native_width = 1280f;
	public float native_height = 800f;
	// Use this for initialization
	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnMouseDown()
	{
		stop = true;
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
	public void unpause()
	{
		Time.timeScale = 1;
		stop = false;
		AudioListener.pause = false;
		GameObject.Find("pause_panel").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
	}
	public void restart()
	{
		Time.timeScale = 1;
		// Before the scene changes, sets click on a component of the Main Camera, as home does.
		GameObject.Find("Main Camera").GetComponent<GoogleMobileAdsDemoScript>().click=true;
		AudioListener.pause = false;
		// timeScale persists across scene loads, so it is reset before reloading.
		Application.LoadLevel(Application.loadedLevel);
	}
	public void home()
	{
		AudioListener.pause = false;
		Time.timeScale = 1;
		GameObject.Find("Main Camera").GetComponent<GoogleMobileAdsDemoScript>().click=true;
		Application.LoadLevel(1);
	}
	public void like()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}	
	public void rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.queensguard");
	}
	void OnGUI()
	{
		// OnGUI still runs while timeScale is 0, so the panel is reshown every GUI event until
		// unpause clears stop.
		if (stop) {
						GameObject.Find ("pause_panel").GetComponent<RectTransform>().localScale = new Vector3 (1, 1, 1);
				}
	}
}
