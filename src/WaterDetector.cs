/*
 * Trigger placed on each water edge by Water.SpawnWater, forwarding contacts to the parent Water.
 * Entering bodies named ride or coconut push the surface through Splash; a ride that stays
 * triggers spray through Splish on a timer.
 */
using UnityEngine;

public class WaterDetector : MonoBehaviour {
	/// <summary>
	/// Accumulates only while a ride stays, and is reset after each Splish.
	/// </summary>
	public float time;
    void OnTriggerEnter2D(Collider2D Hit)
    {
        if(Hit.GetComponent<Rigidbody2D>().name.Equals("ride"))
        {
            // Pushes 2 left of this edge's centre. For example, a mass of 40 and a vertical
            // velocity of -5 give a push of -5.
            transform.parent.GetComponent<Water>().Splash(transform.position.x - 2, Hit.GetComponent<Rigidbody2D>().velocity.y*Hit.GetComponent<Rigidbody2D>().mass/40);
        }
		 else if(Hit.GetComponent<Rigidbody2D>().name.Equals("coconut"))
		{
			transform.parent.GetComponent<Water>().Splash(transform.position.x - 2, Hit.GetComponent<Rigidbody2D>().velocity.y*Hit.GetComponent<Rigidbody2D>().mass/40);
		}
    }
	
	void OnTriggerStay2D(Collider2D Hit)
	{
		// Only the rider splishes, so only its stay counts: at most one splish per 0.5 s.
		if(!Hit.GetComponent<Rigidbody2D>().name.Equals("ride"))
			return;
		time+=Time.deltaTime;
		if(time>0.5)
		{
			if(Hit.GetComponent<Rigidbody2D>().name.Equals("ride"))
			{
				int num=1;
				for(int i=0;i<num;i++)
				{
					// With num 1, this runs once with i at 0: x is the rider's x minus its scale.x
					// minus 2, and velocity is mass × vx / 10 × 2.
					transform.parent.GetComponent<Water>().Splish(Hit.transform.position.x-Hit.transform.localScale.x+i*2*Hit.transform.localScale.x/num - 2, Hit.GetComponent<Rigidbody2D>().mass*Hit.GetComponent<Rigidbody2D>().velocity.x/10/num*2);
				}
			}
			time=0;
		}
	}
}
