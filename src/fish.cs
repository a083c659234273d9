/*
 * Logs a message on each IK pass of the animator state it is attached to.
 */
using UnityEngine;

public class fish : StateMachineBehaviour {

	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		Debug.Log ("Hello");
	}
}
