/*
 * When the animator leaves this state, the active scene is reloaded by name, which restarts the
 * level; entering the state does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Death : StateMachineBehaviour {

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    
}
