/*
 * Keeps its GameObject only until play begins: each frame it checks the gamestart flag of the
 * bglooper on "watr" and destroys its GameObject once that flag is true.
 */
using UnityEngine;

public class onstart : MonoBehaviour {

	public bool beforegame;
	public GUISkin[] startmenu;
	public float native_width = 1280;
	public float native_height = 800;
	// Use this for initialization
	#region Private Members
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		if(GameObject.Find("watr").GetComponent<bglooper> ().gamestart)
		{
			Destroy(gameObject);
		}
	}
	
	#endregion Private Members
	
	#region User Controls
	
	#endregion User Controls
	
	#region Helper Methods
	
	#endregion Helper Methods
}
