using UnityEngine;

public class gamelevel : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// The scene must be listed in the build settings to load by name.
	/// </summary>
	public void  runlevel(){
		
		Application.LoadLevel ("scene");
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
