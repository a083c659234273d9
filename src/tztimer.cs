using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Splash screen: after 3 seconds it loads the scene at build index 1.
/// </summary>
public class tztimer : MonoBehaviour {

    public float timer=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if (timer>3.0)
        {
            Application.LoadLevel(1);
        }
	}
}
