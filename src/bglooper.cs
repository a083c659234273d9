/*
 * Scrolls background pieces without end: each piece jumps forward once it falls far enough behind
 * the main camera. Objects named "Quad" also pulse their emission colour and the camera's
 * background colour with a cosine of elapsed time. One script serves many objects and picks its
 * behaviour from its own GameObject name. Every branch waits on the public gamestart flag; other
 * scripts read that flag from the instance on "watr".
 */
using UnityEngine;

public class bglooper : MonoBehaviour {
	public int numBGPanels = 6;

	private Transform cameraTransform;
	public float spriteWidth,spriteWidth1,sw,venicesw;

	private Transform player;
	private Vector3 newPosition;
	private float offsetX;
	public Sprite[] bkg;
	public SpriteRenderer spriteRenderer;
	public bool gamestart;
	// Use this for initialization
	#region Private Members

	void Start () {
		set = false;
		timer+=Time.deltaTime;
		cameraTransform = Camera.main.transform;
		spriteWidth = 15.46f;
		sw = 31.01f;

	}
	
	// Update is called once per frame
	
	public bool set;
	public float timeConstant;
	
	private float maxr = 1.0f;
	private float maxg = 0.627f;
	private float maxb;
	public float timeOffset;
	public float timer;
	void Update () {

	

		if(gamestart)
		{
			
					if (gameObject.name == "seabed" || gameObject.name == "seabed1" || gameObject.name == "seabed2") {
						// Three seabed pieces laid end to end span 3 * sw, so jumping a piece that
						// far puts it just after the last one. The jump happens once its right
						// edge is behind the camera by more than 3.5 units. With sw = 31.01 a
						// piece moves 93.03 units.
						if (transform.position.x + sw < cameraTransform.position.x-3.5) {
							Vector3 pos = transform.position;
							pos.x += 3.0f * sw;
							transform.position = pos;
						}
					}

					if (gameObject.name == "background4" || gameObject.name == "background2" || gameObject.name == "background3" || gameObject.name == "background6" || gameObject.name == "background5") {
						if (transform.position.x + sw < cameraTransform.position.x - 0.5) {
							Vector3 pos = transform.position;
						// The jump spans the whole chain of pieces in that scene: five widths of
						// venicesw in "venice", three in "nepal" and four anywhere else.
						if(Application.loadedLevelName=="venice"){
						pos.x += 5.0f * venicesw;
						}
						else if(Application.loadedLevelName=="nepal"){

							pos.x += 3.0f * venicesw;
						}
						else{
						pos.x += 4.0f * venicesw;
						}

							transform.position = pos;
							  
						}
					}
					
					if (gameObject.name == "Quad" || gameObject.name == "Quad 1") {
						timer+=Time.deltaTime;
						// s maps the cosine from [-1, 1] to [0, 1], so the colour fades between
						// black and (maxr, maxg, maxb). maxb is private and never assigned here,
						// so it stays 0. At cos = 0, s = 0.5 gives (0.5, 0.3135, 0).
						float s = (1.0f + GetCos ()) * 0.5f;
						GetComponent<MeshRenderer>().material.SetColor("_Emission",new Color(maxr*s,maxg*s,maxb*s));
						GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor=new Color(maxr*s,maxg*s,maxb*s);
						if (transform.position.x + venicesw < cameraTransform.position.x - 0.5) {
							Vector3 pos = transform.position;
							pos.x += 2.0f * venicesw;
							transform.position = pos;
						}
					}
				}
	}

	#endregion Private Members
	
	#region User Controls
	/// <summary>
	/// One full pulse takes 2π / timeConstant seconds of timer; a timeConstant of 0 freezes the
	/// colour at its brightest.
	/// </summary>
	public float GetCos()
	{
		return Mathf.Cos (timeConstant * timer);
	}
	#endregion User Controls
		
	#region Helper Methods
	
	#endregion Helper Methods
}
