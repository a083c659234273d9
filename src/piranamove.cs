/*
 * Moves "pirhana_eat_N" clones under a constant acceleration picked from accy by N, caps their
 * speed at maxvelocity, and destroys each after five seconds of movement. Movement and lifetime
 * both pause while the gamestart flag of the bglooper on "watr" is false.
 */
using UnityEngine;

public class piranamove : MonoBehaviour {
	public Vector3 velocity;
	public float maxvelocity;
	public bglooper bg;
	public float dis=0;
	/// <summary>
	/// Entries 0 and 1 push straight left; entries 2 and 3 add an increasing downward pull.
	/// </summary>
	public Vector3[] accy=new Vector3[]{new Vector3(-3.0f,0,0),new Vector3(-3.0f,0,0),new Vector3(-3.0f,-1.6f,0),new Vector3(-3.0f,-2.2f,0)};

	void Start () {
		bg = GameObject.Find ("watr").GetComponent<bglooper> ();
	}

	/// <summary>
	/// Velocity is updated before position within the step. With accy[0] and t = 0.02, velocity
	/// gains (-0.06, 0, 0) per frame until the clamp. dis only grows on frames where move runs.
	/// </summary>
	void move(Vector3 gravity,float t){
		dis+=Time.deltaTime;
		velocity += gravity * t;
		velocity = Vector3.ClampMagnitude (velocity, maxvelocity);
		
		gameObject.transform.position += velocity * t;

		if (dis>=5) {
			Destroy(gameObject);	
						
		}
	}
	
	// Update is called once per frame

	void Update () {



		if (bg.gamestart) {

						if (gameObject.name == "pirhana_eat_0(Clone)") {
								move (accy [0], Time.deltaTime);
						}
						if (gameObject.name == "pirhana_eat_1(Clone)") {
								move (accy [1], Time.deltaTime);
						}
						if (gameObject.name == "pirhana_eat_2(Clone)") {
								move (accy [2], Time.deltaTime);
						}
						if (gameObject.name == "pirhana_eat_3(Clone)") {
								move (accy [3], Time.deltaTime);
						}
				}
	}
}
