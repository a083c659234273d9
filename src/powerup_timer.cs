/*
 * Drives and draws countdown bars for three ride powers while the game runs. Update checks the
 * ride's life.powerup, touchmove.fly and invisible_power.isinvisible flags in that order. It
 * drains only the first active one through AddjustCurrentHealth, and refills all three when none
 * is active. OnGUI reads the same flags and draws a background plus a clipped foreground bar for
 * each active power, sized from curHealth over maxHealth. Every array indexes the powers as 0, 1
 * and 2 in that order, so each needs at least three entries.
 */
using UnityEngine;

public class powerup_timer : MonoBehaviour {

    public float[] maxHealth;
    public float[] curHealth;

    public Texture2D bgImage;
    public Texture2D[] fgImage;

    public float healthBarLength;
    public float healthBarWidth;
    public float posx;
    public float posy;
    public float speed;
    /// <summary>
    /// Drain rates per upgrade level, indexed by the stored tank, fly or invi preference, so every
    /// stored level must be a valid index.
    /// </summary>
    public float[] values;

    //Set native resolution here
    public float native_width = 1280;
    public float native_height = 800;

    /// <summary>
    /// Per-power amount subtracted each frame; it grows every frame, so a bar empties faster the
    /// longer a power lasts.
    /// </summary>
    public float[] barDisplay;
    public float powertime;
    public float timer;
    public bool once = true;
	// Use this for initialization
	void Start () {
        // Fixed bar size in native pixels, replacing any inspector values.
        healthBarLength = 200f;
        healthBarWidth = 33f;
	}
	
	// Update is called once per frame
	void Update () {
        if (GameObject.Find("watr").GetComponent<bglooper>().gamestart)
        {
            if (GameObject.Find("ride").GetComponent<life>().powerup)
            {
                // Example: a level rate of 50 and a 0.02 s frame add 0.01 here, so successive
                // frames subtract 0.01, 0.02, 0.03 and so on.
                barDisplay[0] += ((values[PlayerPrefs.GetInt("tank")]) / 100) * Time.deltaTime;
                AddjustCurrentHealth(-barDisplay[0], 0);
            }
            else
                if (GameObject.Find("ride").GetComponent<touchmove>().fly)
                {
                    barDisplay[1] += ((values[PlayerPrefs.GetInt("fly")]) / 100) * Time.deltaTime;
                    AddjustCurrentHealth(-barDisplay[1], 1);
                }
                else
                    if (GameObject.Find("ride").GetComponent<invisible_power>().isinvisible)
                    {
                        barDisplay[2] += ((values[PlayerPrefs.GetInt("invi")]) / 100) * Time.deltaTime;
                        AddjustCurrentHealth(-barDisplay[2], 2);
                    }
                    else
                    {
                        // With no power active, all bars refill to 100 regardless of maxHealth;
                        // the next adjustment clamps any excess.
                        for (int i=0; i < 3; i++)
                        {
                            curHealth[i] = 100;
                            barDisplay[i] = 0;
                        }
                    }
        }
	}

    void OnGUI()
    {
        if (GameObject.Find("ride").GetComponent<life>().powerup || GameObject.Find("ride").GetComponent<touchmove>().fly || GameObject.Find("ride").GetComponent<invisible_power>().isinvisible)
        {
            // Scaling the GUI matrix by screen size over native_width and native_height lets the
            // rects below use native coordinates on any screen.
            Vector2 ratio = new Vector2(Screen.width / native_width, Screen.height / native_height);
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1)); 
            if (GameObject.Find("ride").GetComponent<life>().powerup)
            {
                GUI.BeginGroup(new Rect(380f, 750, healthBarLength, healthBarWidth));
                GUI.Box(new Rect(0, 0, healthBarLength, healthBarWidth), bgImage);
                // The inner group clips the foreground to the remaining share; for example, 50 of
                // 100 leaves 100 of the 200 pixels visible.
                GUI.BeginGroup(new Rect(0, 0, curHealth[0] / maxHealth[0] * healthBarLength, healthBarWidth));
                GUI.backgroundColor = Color.red;
                GUI.Box(new Rect(0, 0, healthBarLength, healthBarWidth), fgImage[0]);
                GUI.EndGroup();
                GUI.EndGroup();
            }
            // These are separate ifs, unlike Update's chain, so several bars can show at once.
            if (GameObject.Find("ride").GetComponent<touchmove>().fly)

            {
                GUI.BeginGroup(new Rect(80f, 750, healthBarLength, healthBarWidth));
                GUI.Box(new Rect(0, 0, healthBarLength, healthBarWidth), bgImage);
                GUI.BeginGroup(new Rect(0, 0, curHealth[1] / maxHealth[1] * healthBarLength, healthBarWidth));
                GUI.backgroundColor = Color.red;
                GUI.Box(new Rect(0, 0, healthBarLength, healthBarWidth), fgImage[1]);
                GUI.EndGroup();
                GUI.EndGroup();
            }
            if (GameObject.Find("ride").GetComponent<invisible_power>().isinvisible)
            {
                GUI.BeginGroup(new Rect(580f, 750, healthBarLength, healthBarWidth));
                GUI.Box(new Rect(0, 0, healthBarLength, healthBarWidth), bgImage);
                GUI.BeginGroup(new Rect(0, 0, curHealth[2] / maxHealth[2] * healthBarLength, healthBarWidth));
                GUI.backgroundColor = Color.red;
                GUI.Box(new Rect(0, 0, healthBarLength, healthBarWidth), fgImage[2]);
                GUI.EndGroup();
                GUI.EndGroup();
            }
        }
    }

    /// <summary>
    /// Applies a change to one power's value, keeps it between zero and maxHealth, then keeps
    /// maxHealth at least 1, which OnGUI divides by.
    /// </summary>
    public void AddjustCurrentHealth(float adj,int num)
    {
        curHealth[num] += adj;
        if (curHealth[num] < 0)
            curHealth[num] = 0;
        if (curHealth[num] > maxHealth[num])
            curHealth[num] = maxHealth[num];
        if (maxHealth[num] < 1)
            maxHealth[num] = 1;
    }
}
