using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Self-walking character: moves in her facing direction, turns at walls, and is stopped by the
/// unconscious or defeated animation states.
/// </summary>
public class PlatformerCharacter2D_Bride : MonoBehaviour
{
    [SerializeField] private float m_MaxSpeed = 10f;           // The fastest the player can travel in the x axis.
    /// <summary>
    /// Units per second added to horizontal speed per second; at 5 it takes two seconds to reach
    /// the maximum speed of 10 from rest.
    /// </summary>
    [SerializeField] private float m_Accelleration = 5f;       // How fast the player can accelerate (basically has speed build-up)
    [SerializeField] private float m_JumpForce = 400f;         // Amount of force added when the player jumps.
    [SerializeField] private float m_FallSpeed = 20f;          // Maximum falling speed.
    [Range(0, 1)] [SerializeField] private float m_CrouchSpeed = .36f;  // Amount of maxSpeed applied to crouching movement. 1 = 100%
    [SerializeField] private bool m_AirControl = false;                 // Whether or not a player can steer while jumping;
    [SerializeField] private LayerMask m_WhatIsGround;                  // A mask determining what is ground to the character
    
    

    private Transform m_GroundCheck;    // A position marking where to check if the player is grounded.
    const float k_GroundedRadius = .2f; // Radius of the overlap circle to determine if grounded
    private bool m_Grounded;            // Whether or not the player is grounded.

    private Transform m_CeilingCheck;   // A position marking where to check for ceilings
    const float k_CeilingRadius = .01f; // Radius of the overlap circle to determine if the player can stand up
    private Animator m_Anim;            // Reference to the player's animator component.
    private Rigidbody2D m_Rigidbody2D;
    private bool m_FacingRight = true;  // For determining which way the player is currently facing.
    private void Awake()
    {
        // Setting up references.
        m_GroundCheck = transform.Find("GroundCheck");
        m_CeilingCheck = transform.Find("CeilingCheck");//apparently unused?!
        // The animator comes from the object tagged "Bridebot", not this one; that object must
        // exist when Awake runs, or this throws.
        m_Anim = GameObject.FindGameObjectWithTag("Bridebot").GetComponent<Animator>();
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        Debug.Log(m_Anim);
    }


    private void FixedUpdate()
    {
        // Movement uses the grounded flag from the previous step, because it is recomputed only
        // after this call.
        DoCharacterMovement();

        //check if the player is grounded
        m_Grounded = false;

        Collider2D[] colliders = Physics2D.OverlapCircleAll(m_GroundCheck.position, k_GroundedRadius, m_WhatIsGround);
        // Any overlap at all counts as grounded, including with the character's own colliders if
        // they are on a ground layer.
        for (int i = 0; i < colliders.Length; i++)
        {
                m_Grounded = true;
        }
        m_Anim.SetBool("Ground", m_Grounded);

        //fall slower symmetrical for jumping up and down and everywhere
        if (m_Rigidbody2D.velocity.y < -m_FallSpeed) 
        {
            m_Rigidbody2D.velocity = new Vector2(m_Rigidbody2D.velocity.x, -m_FallSpeed);
        }
    }

    void DoCharacterMovement()
    {
        //can only be 1 or -1 due to broken movement
        // Always full input toward the facing direction, so speed builds until clamped at the
        // maximum.
        float move = m_FacingRight? 1 : -1;
        // Unconsciousness is read from the current animator state on layer 0, not from a flag.
        if(!IsUnconscious())
        {
            Move(move, false);
        }
        else
        {
            // Horizontal motion stops while knocked out or dead, but gravity still acts.
            m_Rigidbody2D.velocity = new Vector2(0, m_Rigidbody2D.velocity.y);
        }
        
    }

    /// <summary>
    /// Called by wall sensors; she turns only when moving toward the wall she hit, and stops
    /// horizontally in every case.
    /// </summary>
    public void BumpIntoWall(bool isRightWall)
    {
        float x = m_Rigidbody2D.velocity.x;

        if (m_FacingRight && x > 0 && isRightWall)
            Flip();
        else if (!m_FacingRight && x < 0 && !isRightWall)
            Flip();
        else
            Debug.LogWarning("Unhandled wallbump: facing right = " + m_FacingRight + ", x speed = " + x + ", isRightWall = " + isRightWall);

        // Zeroed even when no flip happens, so she then restarts from rest.
        m_Rigidbody2D.velocity = new Vector2(0, m_Rigidbody2D.velocity.y);
    }
    public void Move(float move, bool crouch)
    {
        // In the air without air control the current horizontal speed is kept unchanged.
        if (m_Grounded || m_AirControl)
        {
            // If crouching, reduce the horizontal aceleration
            move = crouch ? move*m_CrouchSpeed : move;

            
            // Apply acceleration
            float actualMovement = m_Rigidbody2D.velocity.x;
            // Scaled by Time.deltaTime; called from FixedUpdate this is the fixed step, e.g. 5 *
            // 0.02 = 0.1 units/s added per step.
            actualMovement += move * m_Accelleration * Time.deltaTime;

            // Make sure we don't accelerate more than the max speed, otherwise clamp it!
            if (actualMovement > m_MaxSpeed)
                actualMovement = m_MaxSpeed;

            if (actualMovement < -m_MaxSpeed)
                actualMovement = -m_MaxSpeed;

            
            // Apply final movement
            m_Rigidbody2D.velocity = new Vector2(actualMovement , m_Rigidbody2D.velocity.y);

            // The Speed animator parameter is set to the absolute value of the horizontal input.
            m_Anim.SetFloat("Speed", Mathf.Abs(move));

        }
    }


    /// <summary>
    /// Both the physics flag and the animator bool must say grounded; this blocks a second jump
    /// before the next ground check.
    /// </summary>
    public void Jump()
    {
        // If the player should jump...
        if (m_Grounded && m_Anim.GetBool("Ground"))
        {
            // Add a vertical force to the player.
            m_Grounded = false;
            // Cleared at once so repeated clicks in the same step cannot add the force again.
            m_Anim.SetBool("Ground", false);

            //play sound & animation
            SoundManager.PlaySound("arrow");
            m_Anim.Play("Jumping");
            // A single impulse-like force in default force mode, so jump height depends on mass
            // and gravity scale.
            m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
        }
    }

    /// <summary>
    /// Mirrors the sprite by negating the local x scale; child sensors and checks are mirrored with
    /// it.
    /// </summary>
    public void Flip()
    {
        // Switch the way the player is labelled as facing.
        m_FacingRight = !m_FacingRight;

        // Multiply the player's x local scale by -1.
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Only solid collisions are seen here; a DeathZone collider set as a trigger does not
        // kill.
        if(other.gameObject.layer == LayerMask.NameToLayer("DeathZone"))
        {
            Die();
        }
    }
    
    /// <summary>
    /// Starts the knocked-out animation; movement halts while it plays because IsUnconscious checks
    /// this state name.
    /// </summary>
    public void HeadShotted()
    {
        //play sound & animation and headshotted
        SoundManager.PlaySound("arrow");
        m_Anim.Play("bride_fall_inplace");
    }

    bool IsUnconscious()
    {
        // Both names must match the animator states exactly, or the character keeps walking.
        return (m_Anim.GetCurrentAnimatorStateInfo(0).IsName("bride_fall_inplace")
                || m_Anim.GetCurrentAnimatorStateInfo(0).IsName("bride_defeated"));
    }

    /// <summary>
    /// The defeat state is expected to carry the Death behaviour, which reloads the level when the
    /// state ends.
    /// </summary>
    public void Die()
    {
        Debug.Log("YOU ARE DEAD");
        m_Anim.Play("bride_defeated");
    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);


    }
}
