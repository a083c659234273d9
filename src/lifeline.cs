using UnityEngine;

/// <summary>
/// Holds only a public timer and has no per-frame behaviour.
/// </summary>
public class lifeline : MonoBehaviour {



	public float timer;

	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
