/*
 * On state entry, sets the animator speed to fps divided by 60, so an fps of 30 plays at half
 * speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimationFPSSetter: StateMachineBehaviour
{
	public float fps;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.speed = fps / 60f;
	}

}
