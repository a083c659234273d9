/*
 * Starts moving left at initialVelocity. A clone named missile_1(Clone) weaves with a vertical
 * speed of mainMul × cos(time × timeMul), tilts to its path, and is destroyed after 4 s.
 */
using UnityEngine;

public class rocket : MonoBehaviour {
	private float time;
	public float dtime;
	public float initialVelocity = -20.0f;
	public float timeMul = 15.0f;
	public float mainMul = 15.0f;

	void Start () {
		GetComponent<Rigidbody2D>().velocity = new Vector3(initialVelocity,0,0);
	}

	void Update () {
		if (this.gameObject.name == "missile_1(Clone)") {
			this.dtime+=Time.deltaTime;
			time+=Time.deltaTime;
			Vector3 velocity = GetComponent<Rigidbody2D>().velocity;
			// With the defaults, the vertical speed swings between ±15 with a period of about 0.42
			// s.
			velocity.y = mainMul*Mathf.Cos (time*timeMul); 
			GetComponent<Rigidbody2D>().velocity = velocity;
			Vector3 rot=transform.eulerAngles;
			// The angle of the velocity slope in degrees, so the sprite points along its path.
			rot.z=Mathf.Atan(velocity.y/velocity.x)*180/Mathf.PI;
			transform.eulerAngles=rot;
			if (dtime >= 4.0f) {
					Destroy(this.gameObject);
			}
		}
	}
}
