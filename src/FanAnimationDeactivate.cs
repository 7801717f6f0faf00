/*
 * When the animator leaves the state, both the AreaEffector2D and the SpriteRenderer on the child
 * named Windbox are disabled, which stops the wind and hides its box.
 */
using UnityEngine;

public class FanAnimationDeactivate : StateMachineBehaviour {

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Find looks up the child by name under the animator's object, so the fan needs a child
        // called Windbox.
        Transform childWindBox = animator.transform.Find("Windbox");
        childWindBox.GetComponent<AreaEffector2D>().enabled = false;
        childWindBox.GetComponent<SpriteRenderer>().enabled = false;
    }
}
