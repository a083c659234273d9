// Stand-in for the explosion asset (Explodable) that gameover_explode's BroadcastMessage("Explode")
// reaches: it only says that it ran; nothing is drawn here.
using UnityEngine;

public class Explodable : MonoBehaviour {

	public void Explode () {
		print ("Explodable.Explode " + gameObject.name);
	}
}
