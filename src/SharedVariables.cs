using UnityEngine;

public class SharedVariables : MonoBehaviour {
    /// <summary>
    /// Static: one value shared by all instances, kept across scene loads.
    /// </summary>
    public static float end1;
    public static float end2;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
