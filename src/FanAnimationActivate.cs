using UnityEngine;

/// <summary>
/// On entering the state, turns on the first wind effector in the fan's hierarchy and the sprite of
/// its child "Windbox".
/// </summary>
public class FanAnimationActivate : StateMachineBehaviour {

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
        animator.GetComponentInChildren<AreaEffector2D>().enabled = true;
        animator.transform.Find("Windbox").GetComponent<SpriteRenderer>().enabled = true;

	}

}
