/*
 * Clones named Explodable broadcast Explode to themselves and their children, then are destroyed.
 * Explosion_06 clones are destroyed after more than two seconds.
 */
using UnityEngine;

public class gameover_explode : MonoBehaviour {
	
	public float timer;
	
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (gameObject.name == "Explodable(Clone)") {
			BroadcastMessage("Explode");
			Destroy(gameObject);
			
		}
		
		if (gameObject.name == "Explosion_06(Clone)") {
			timer+=Time.deltaTime;
			if(timer >2f){
			Destroy(gameObject);}
		}
		
	}
}
