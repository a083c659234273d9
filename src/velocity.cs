/*
 * Moves the object each frame once the bglooper on "watr" reports gamestart. Outside flight it
 * adds gravity to velo by hand, caps it at maxvelocity and shifts the transform directly. In
 * flight it speeds up the Rigidbody2D, caps it at rocketvelocity and counts flytime on move. Once
 * flytime passes its limit, it hands the body back to physics, sets touchmove.setjump and turns on
 * invisible_power for 2.
 */
using UnityEngine;

public class velocity : MonoBehaviour {
    public Vector3 gravity;
    public Vector2 acceleration;
    public Vector3 velo;//x*y座標を強制移動
    public float maxvelocity;
    public float rocketvelocity;
    //y=0.5Gt2+ut
    //v=Gt+ut
    public bool velostart = false;
    // Use this for initialization
    void Start() {
        velostart = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (GameObject.Find("watr").GetComponent<bglooper>().gamestart)
        {
            if (!GetComponent<touchmove>().fly)
            {

                GetComponent<Rigidbody2D>().interpolation = RigidbodyInterpolation2D.None;
                velo += gravity * Time.deltaTime;
                // The clamp keeps direction but caps length, so velo (0,-30,0) with maxvelocity 20
                // becomes (0,-20,0).
                velo = Vector3.ClampMagnitude(velo, maxvelocity);
                gameObject.transform.position += velo * Time.deltaTime;
            }

            if (GetComponent<touchmove>().fly)
            {
                GetComponent<Rigidbody2D>().interpolation = RigidbodyInterpolation2D.None;
                GetComponent<move>().flytime += Time.deltaTime;
                GetComponent<Rigidbody2D>().velocity += acceleration * Time.deltaTime;
                GetComponent<Rigidbody2D>().velocity = Vector2.ClampMagnitude(GetComponent<Rigidbody2D>().velocity, GetComponent<velocity>().rocketvelocity);
                // With a stored "fly" of 2, flight ends once flytime exceeds 7 seconds.
                if (GetComponent<move>().flytime > 5 + PlayerPrefs.GetInt("fly"))
                {
                    GetComponent<invisible_power>().flyinvisbletime = 2;
                    GetComponent<invisible_power>().flyinvisible = true;
                    GetComponent<Rigidbody2D>().gravityScale = 1;
                    GetComponent<Rigidbody2D>().isKinematic = false;
                    GetComponent<touchmove>().setjump = true;
                    GameObject.Find("ride").GetComponent<SpriteRenderer>().sprite = GameObject.Find("ride").GetComponent<life>().ridepic[PlayerPrefs.GetInt("select_car")];
                    // Color is a struct, so this copy only changes the sprite when it is written
                    // back below.
                    Color color = GetComponent<SpriteRenderer>().color;
                    color.a = 0.5f;
                    GetComponent<move>().flytime = 0;
                    GetComponent<touchmove>().fly = false;
                    GetComponent<SpriteRenderer>().color = color;
                }
            }
        }



    }
}
