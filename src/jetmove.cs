using UnityEngine;

public class jetmove : MonoBehaviour {

	// Use this for initialization
	void Start () {






	}
	
	// Update is called once per frame
	void Update () {


		// Looks up "watr" every frame. The branches only run while gamestart is set.
		if (GameObject.Find ("watr").GetComponent<bglooper> ().gamestart ) {

			if (gameObject.name == "rocket1") {

			}

			if (gameObject.name == "rocket2") {

			}

		
		}

	}
}
