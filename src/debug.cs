using UnityEngine;

/// <summary>
/// Writes one console entry every frame while enabled.
/// </summary>
public class debug : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log ("Amd");
	}
}
