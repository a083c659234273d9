using UnityEngine;

/// <summary>
/// Records the camera's horizontal offset from "ride" at start; Update does not move anything.
/// </summary>
public class CameraTracksPlayer : MonoBehaviour {
	
	public float speed = 10.0f;
	
	// To trace our target, we need to reference it's transform,
	//  since we'll be reading it's position as well as making changes to the transform component.
	private Transform player;
	private Vector3 newPosition;
	private float offsetX;
	
	// Use this for initialization
	void Start () {
		// First of all, find the player
		GameObject p_object = GameObject.Find ("ride");
		
		// Set out player transform here. This is so we can write the simple 'player.position' rather than
		// have to do 'player.gameObject.transform.position'.
		if(p_object == null){
			// The message names the tag 'Player', but the lookup is by the name "ride".
			Debug.LogError("Couldn't find an object with tag 'Player'!");
			return;
		}
		
		player = p_object.transform;
		offsetX = this.transform.position.x - player.position.x;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
