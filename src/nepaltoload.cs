/*
 * Counts down from five seconds and loads "scene" when time runs out, or sooner if loadnepal is
 * called. The "timer" text shows the remaining seconds rounded up, so 4.2 seconds left shows 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class nepaltoload : MonoBehaviour {

	public float timer=5;
	// Use this for initialization
	#region Private Members
	void Start () {
	
	}

	public void loadnepal()
	{
	Application.LoadLevel("scene");
	}

	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if(timer<0)
		{
			Application.LoadLevel("scene");
		}
		GameObject.Find ("timer").GetComponent<Text> ().text = Mathf.CeilToInt (timer).ToString();
	}

	#endregion Private Members

	#region User Controls

	#endregion User Controls

	#region Helper Methods

	#endregion Helper Methods
}
