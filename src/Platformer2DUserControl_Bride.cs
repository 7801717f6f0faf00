/*
 * Reads player input for the character. Update holds a jump press until the next physics step, and
 * FixedUpdate reads crouch and horizontal input and then clears that press.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[RequireComponent(typeof(PlatformerCharacter2D_Bride))]
public class Platformer2DUserControl_Bride : MonoBehaviour
{

    private PlatformerCharacter2D_Bride m_Character;
    private bool m_Jump;
    

    private void Awake()
    {
        m_Character = GetComponent<PlatformerCharacter2D_Bride>();
    }
    
    private void Update()
    {
        // Update can run several times between FixedUpdates. Once the flag is true, later frames
        // cannot reset it to false before FixedUpdate sees it.
        if (!m_Jump)
        {
            // Read the jump input in Update so button presses aren't missed.
            m_Jump = CrossPlatformInputManager.GetButtonDown("Jump");
        }
    }

    private void FixedUpdate()
    {
        // Read the inputs.
        bool crouch = Input.GetKey(KeyCode.LeftControl);
        float h = CrossPlatformInputManager.GetAxis("Horizontal");
        
        // Clearing the flag here means one press lasts for at most one physics step.
        m_Jump = false;
    }
}
