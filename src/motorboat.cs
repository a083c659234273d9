/*
 * Runs a timed sequence of objects picked by clone name, only while bglooper.gamestart is set. A
 * falling motorboat, once at or below y 3.74, turns kinematic, trails the ride at +10, sets
 * waterboat and spawns one monkey. After 10 s, it is replaced by motorboat_window, which trails at
 * +11 for 14.5 s. That is replaced by motorboat_destroy, which after 0.5 s gives the ride 2 s of
 * invisibility at half alpha, adds 1 to the PlayerPrefs value mvc, clears waterboat, and removes
 * itself and the monkey. The monkey trails at +9.2 and stops being kinematic after 23.5 s.
 */
using UnityEngine;

public class motorboat : MonoBehaviour {
	public float dis;
	public bool one;
	public GameObject[] enemy;
	public Vector3 x;
	// Use this for initialization
	void Start () {
		dis=0;
		one=false;
		// Each spawned stage runs Start with its own fresh array, so slot tracking is per
		// instance.
		enemy=new GameObject[100];
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("watr").GetComponent<bglooper>().gamestart)
		{
			if (this.gameObject.name == "motorboat_destroy(Clone)") {
				this.dis+=Time.deltaTime;
				Vector3 pos=transform.position;
				pos.x=GameObject.Find("ride").transform.position.x+11;
				transform.position=pos;
				if (this.dis > 0.5f) {
					GameObject.Find ("ride").GetComponent<invisible_power>().flyinvisbletime = 2.0f;
					GameObject.Find ("ride").GetComponent<invisible_power>().flyinvisible = true;
					Color c = GameObject.Find ("ride").GetComponent<SpriteRenderer>().color;
					c.a=0.5f;
					GameObject.Find ("ride").GetComponent<SpriteRenderer>().color=c;
					PlayerPrefs.SetInt("mvc",PlayerPrefs.GetInt("mvc")+1);
					GameObject.Find("watr").GetComponent<coinloader>().waterboat=false;
					Destroy(this.gameObject);
					Destroy(GameObject.Find("monkey(Clone)"));
				}
			}
			if (this.gameObject.name == "motorboat_window(Clone)") {
				this.dis+=Time.deltaTime;
				Vector3 pos=transform.position;
				pos.x=GameObject.Find("ride").transform.position.x+11;
				transform.position=pos;
				if (this.dis > 14.5f) {
						// Destroy is deferred to the end of the frame, so transform.position is
						// still readable for the next stage's spawn.
						Destroy(this.gameObject);
					load("motorboat_destroy",transform.position.y,transform.position.x);
					}
			}

			if (this.gameObject.name == "monkey(Clone)") {
				this.dis+=Time.deltaTime;
				Vector3 pos=transform.position;
				pos.x=GameObject.Find("ride").transform.position.x+9.2f;
				transform.position=pos;
				if (this.dis >= 23.5f) {
					GetComponent<Rigidbody2D>().isKinematic = false;
				}
			}
			
			
			
			if (this.gameObject.name == "motorboat(Clone)") {
				this.dis+=Time.deltaTime;
				if (this.dis >= 10.0f) {
					Destroy(this.gameObject);
					load("motorboat_window",transform.position.y,transform.position.x);
				}
				// The one flag limits waterboat and the monkey spawn to the first frame that
				// reaches this height.
				if (transform.position.y <= 3.74) {
					if (this.gameObject.name == "motorboat(Clone)" && !one) {
						GameObject.Find("watr").GetComponent<coinloader>().waterboat=true;
						load ("monkey",3.0f,GameObject.Find("ride").transform.position.x+7.5f);
						one = true;
						GetComponent<Rigidbody2D>().isKinematic = true;
					}
					Vector3 pos=transform.position;
					pos.x=GameObject.Find("ride").transform.position.x+10;
					transform.position=pos;
				}
			}
		}
	}
	/// <summary>
	/// Returns the first empty slot among the first 100 entries, or -1 if all are filled; a
	/// destroyed object compares equal to null under Unity's == operator.
	/// </summary>
	public int findindex(GameObject[] enemy)
	{

		for (int i=0; i<100; i++) {
						if (enemy [i] == null) {
								return i;
						}
				}
		return -1;
	}
	/// <summary>
	/// Clones the scene object named s at (startx, pad, 0) with that object's rotation; nothing is
	/// spawned when there is no free slot.
	/// </summary>
	public void load(string s,float pad,float startx){
		int index = findindex (this.enemy);
		
		x= new Vector3(startx,pad,0);
		if (index!=-1) {
			enemy[index] = Instantiate(GameObject.Find(s) ,x, 
			                                  GameObject.Find(s).transform.rotation) as GameObject;
		}
		
	}
}
