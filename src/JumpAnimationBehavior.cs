using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the animator's Jump bool true for as long as this state is active: it is set on entry and
/// cleared on exit.
/// </summary>
public class JumpAnimationBehavior : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("Jump", true);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("Jump", false);
    }
}
