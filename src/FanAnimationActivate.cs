using UnityEngine;

/// <summary>
/// On entering the state, turns on the first wind effector and sprite in the fan's hierarchy.
/// </summary>
public class FanAnimationActivate : StateMachineBehaviour {

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
        // Searches the animator object too, so a renderer on the fan itself may be found before
        // the wind box's.
        animator.GetComponentInChildren<AreaEffector2D>().enabled = true;
        animator.GetComponentInChildren<SpriteRenderer>().enabled = true;

	}

}
