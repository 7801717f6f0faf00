/*
 * Works as a switch for one GenericDevice. Turning it on plays this switch's TriggerActivate
 * animation, calls the device's Activate and plays a sound, and turning it off does the reverse.
 * It changes state either when its collider is clicked or, in touch mode, while any collider
 * overlaps its trigger. Both paths share the active flag, so the flag always shows the last state
 * that was set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GenericActivator : MonoBehaviour, IPointerClickHandler
{
    public GenericDevice deviceToActivate;

    public bool active;

    public bool switchWithColliderClick;
    public bool activeWhileTouchingObject;

    private Animator m_Animator;
    /// <summary>
    /// Counts the colliders now inside the trigger. Enter adds one and exit takes one away,
    /// whichever mode is on.
    /// </summary>
    private int objectsTouching;

    // Use this for initialization
    void Start ()
    {
        // The animator is searched on this object and then its parents, so the switch graphics may
        // sit higher in the hierarchy.
        m_Animator = gameObject.GetComponentInParent<Animator>();

        if (switchWithColliderClick)
        {
            gameObject.layer = LayerMask.NameToLayer("Clickables");
        }

        if (activeWhileTouchingObject)
        {
            // Touch-driven switches begin off. This also calls Deactivate on the device and plays
            // the off sound when the level starts.
            TriggerDeactivate();
        }
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    public void OnPointerClick(PointerEventData eventData)
    {
        if (switchWithColliderClick)
        {
            if (!active)
            {
                TriggerActivate();
            }
            else
            {
                TriggerDeactivate();
            }
        }
        Debug.Log("YA CLICKED ME");
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Enter and exit are counted, so with two objects inside, it stays on until the last leaves.
        objectsTouching++;
        if (activeWhileTouchingObject && !active)
        {
            TriggerActivate();
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        objectsTouching--;
        if (activeWhileTouchingObject && active && objectsTouching == 0)
        {
            TriggerDeactivate();
        }
    }

    public void TriggerDeactivate()
    {
        active = false;
        m_Animator.Play("TriggerDeactivate");
        deviceToActivate.Deactivate();
        SoundManager.PlaySound("Chunk2");
    }

    /// <summary>
    /// TriggerActivate is public so other code can force the state. It does not check active, so
    /// calling it twice replays the animation, the device call and the sound.
    /// </summary>
    public void TriggerActivate()
    {
        active = true;
        m_Animator.Play("TriggerActivate");
        deviceToActivate.Activate();
        SoundManager.PlaySound("Chunk1");
    }
}
