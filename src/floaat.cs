/*
 * Each physics step, unless touchmove.setjump is set, lifts the body at an offset point while that
 * point is below waterLevel + floatHeight.
 */
using UnityEngine;

[RequireComponent (typeof (Rigidbody2D))]
public class floaat : MonoBehaviour {

	public float waterLevel;
	public float floatHeight;
	public Vector3 buoyancyCentreOffset;
	public float bounceDamp;

	void FixedUpdate()
	{
		if(!GetComponent<touchmove>().setjump)
		{
			Vector3 actionPoint = transform.position + transform.TransformDirection(buoyancyCentreOffset);

			// For example, with waterLevel 2, floatHeight 1 and the point at y 2.5, the factor is
			// 0.5, and the lift is -gravity × (0.5 - vy × bounceDamp).
			float forceFactor = 1f - ((actionPoint.y - waterLevel) / floatHeight);

			if (forceFactor > 0f)
			{
				Vector3 uplift = -Physics2D.gravity * (forceFactor - GetComponent<Rigidbody2D>().velocity.y * bounceDamp);
				
				GetComponent<Rigidbody2D>().AddForceAtPosition(uplift, actionPoint);
			}
		}
	}
}
