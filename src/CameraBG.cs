/*
 * Fades the camera background along a cosine of elapsed time, between black and (1, 0.627, 0);
 * IsDay is true while that cosine is positive.
 */
using UnityEngine;

public class CameraBG : MonoBehaviour {

		float maxr=1f;
		float maxg=0.627f;
		float maxb;
		float time;
		public float timeConstant;
		public float timeOffset;
	void Start () {
		time+=timeOffset;
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		// Maps the cosine's -1..1 range onto 0..1.
		float a=(1+GetCos())*0.50f;
		GetComponent<Camera>().backgroundColor=new Color(maxr*a,maxg*a,maxb*a);
	}
	public float GetCos(){
		return Mathf.Cos(timeConstant*time);
	}
	public float GetSin(){
		return Mathf.Sin(timeConstant*time);
	}
	public bool IsDay(){
		if(GetCos()>0)
		return true;
		else
			return false;
	}
}
