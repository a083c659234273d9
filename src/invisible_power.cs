/*
 * Times two invisibility states on this sprite. Ground invisibility lasts 5 seconds plus the
 * stored "invi" bonus, and fly invisibility lasts a fixed 5 seconds. When either runs out, its
 * flag and timer are cleared and the sprite's alpha returns to fully opaque.
 */
using UnityEngine;

public class invisible_power : MonoBehaviour {

	public bool isinvisible;
	public bool flyinvisible;

	public float invisbletime;
	public float flyinvisbletime;

	// Use this for initialization
	void Start () {

		isinvisible = false;
		flyinvisible = false;
		invisbletime = 0;
		flyinvisbletime = 0;

	}
	
	// Update is called once per frame
	void Update () {


		if (isinvisible) {

			invisbletime += Time.deltaTime;


			// With "invi" stored as 3, invisibility ends once the timer passes 8 seconds.
			if (invisbletime > 5 + PlayerPrefs.GetInt ("invi")) {
				isinvisible = false;
				invisbletime = 0;

				Color alpha = GetComponent<SpriteRenderer>().color;
				alpha.a = 1f;
				GetComponent<SpriteRenderer>().color = alpha;

			}


		}



		if (flyinvisible) {

			flyinvisbletime += Time.deltaTime;


			if (flyinvisbletime > 5f) {
				flyinvisible = false;
				flyinvisbletime = 0;

				Color alpha = GetComponent<SpriteRenderer>().color;
				alpha.a = 1f;
				GetComponent<SpriteRenderer>().color = alpha;


			}


		}


	}
}
