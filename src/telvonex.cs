using UnityEngine;

public class telvonex : MonoBehaviour {

	public float timer;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		// Splash delay. After 2.75 s it loads scene index 1, the same scene home() opens.
		if (timer > 2.75) {

			Application.LoadLevel(1);


		}

	}
}
