using UnityEngine;

public class sun : MonoBehaviour {
    private float time = 0f;
    private float distanceMultiplier = 12f; //max distance of sun from center of camera

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        CameraBG cameraBG = GameObject.Find("Main Camera").GetComponent<CameraBG>();

		time += Time.deltaTime;

        // Sun is always on-screen no matter the distance multiplier
        Vector3 position = gameObject.transform.position;
        // Day and night put the sun on opposite sides of xpos+15. Day shows the lens flare, night
        // shows the sprite.
        if (cameraBG.IsDay()) {
            position.x = CameraMoveScript.xpos + 15f - cameraBG.GetSin() * distanceMultiplier;
            gameObject.GetComponent<LensFlare>().enabled = true;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        } else {
            position.x = CameraMoveScript.xpos + 15f + cameraBG.GetSin() * distanceMultiplier;
            gameObject.GetComponent<LensFlare>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
		
        // Prevents sun from moving when player reverses camera
        if (CameraMoveScript.xpos - position.x > 15f) {
            position.x = CameraMoveScript.xpos;
        }

        gameObject.transform.position = position;
	}
}
