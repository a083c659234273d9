/*
 * Turns each "pirhana_come_N" clone into a copy of "pirhana_eat_N" after half a second. Each clone
 * counts its own timer, destroys itself and spawns the eat copy at its current position. Only
 * names ending in "(Clone)" match, so the script does nothing on the templates. Spawned copies go
 * into this object's own 20-slot array.
 */
using UnityEngine;

public class piranalife : MonoBehaviour {
	public float timer=0;
	private int ball;
	public Vector3 x;
	public GameObject[] enemy;

	void Start () {
		enemy = new GameObject[20];
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.name=="pirhana_come_0(Clone)")
		{
		timer+=Time.deltaTime;
		if(timer>0.5){
		// Destroy takes effect at the end of the frame, so the transform is still readable for the
		// load call that follows.
		Destroy(gameObject);
		load("pirhana_eat_0",transform.position.y,transform.position.x);
		}
		}
		if(gameObject.name=="pirhana_come_1(Clone)")
		{
		timer+=Time.deltaTime;
		if(timer>0.5){
		Destroy(gameObject);
		load("pirhana_eat_1",transform.position.y,transform.position.x);
		}
		}
		if(gameObject.name=="pirhana_come_2(Clone)")
		{
		timer+=Time.deltaTime;
		if(timer>0.5){
		Destroy(gameObject);
		load("pirhana_eat_2",transform.position.y,transform.position.x);
		}
		}
		if(gameObject.name=="pirhana_come_3(Clone)")
		{
		timer+=Time.deltaTime;
		if(timer>0.5){
		Destroy(gameObject);
		load("pirhana_eat_3",transform.position.y,transform.position.x);
		}
		}
	}
	
	public int findindex(GameObject[] enemy)
	{
		
		for(int i=0;i<100;i++)
		{
			if(enemy[i]==null)
			{
				return i;
			}
		}
		return -1;
	}
	
	private void load(string s,float pad,float startx)
	{
		ball = findindex (enemy);
		// Unlike the coin loader, startx and pad are used directly as the world position.
		x = new Vector3 (startx, pad, 0f);
		if (ball != -1) {
			enemy[ball]=Instantiate (GameObject.Find(s), x, GameObject.Find(s).transform.rotation) as GameObject;
		}
	}
}
