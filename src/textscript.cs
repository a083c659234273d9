using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it does nothing at runtime.
/// </summary>
public class textscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
