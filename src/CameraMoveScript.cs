using UnityEngine;

public class CameraMoveScript : MonoBehaviour
{
	public static float xpos;
	float time;
    // This is the object that the camera will focus on
    private Transform player;
    private Vector3 newPosition;
    // An offset for the camera-- without this, the camera would be on top of the player object origin
    float offsetX;
	public move m;
	public bglooper bg;
	public float timer;
    // Use this for initialization
    void Start()
    {
		bg=GameObject.Find("watr").GetComponent<bglooper>();
        GameObject go = GameObject.Find("ride");
        if (go == null)
        {
            Debug.LogError("Couldn't find an object with tag 'Player'!");
            return;
        }
		m=go.GetComponent<move>();
        player = go.transform;
        // The horizontal gap is captured once here and kept constant, so the camera trails the
        // player by the same distance.
        offsetX = transform.position.x - player.position.x;
    }

    // Update is called once per frame
    void Update()
    {
		if(bg.gamestart)
		{
			timer+=Time.deltaTime;
			if(timer>1)
				timer=0;
		Vector3 position = transform.position;
		if (player != null) 
		{
			position.x =player.position.x + offsetX;
				transform.position=position;
			// Static so other scripts can read it; it stays 0 until play starts.
			xpos=transform.position.x-15;
		}
		}
    }

}
