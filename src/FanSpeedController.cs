using UnityEngine;

/// <summary>
/// Animator state behaviour that pushes a fixed fan speed into the animator whenever its state is
/// entered.
/// </summary>
public class FanSpeedController : StateMachineBehaviour {
	public int fanspeed;
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		// The controller must declare an int parameter named "fan_speed" for this to take effect.
		animator.SetInteger ("fan_speed", fanspeed);
	}

}
