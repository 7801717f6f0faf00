/*
 * Turns activation requests into animation by playing the Activate or Deactivate state on the
 * parent object's Animator. GenericActivator calls it. Errors from Play are caught and logged, not
 * thrown.
 */
using UnityEngine;

public class GenericDevice : MonoBehaviour
{
    private Animator m_Animator;

	// Use this for initialization
	void Awake ()
	{
	    // This runs in Awake, so the reference is ready before any activator's Start calls
	    // Deactivate. It needs a parent transform.
	    m_Animator = transform.parent.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    public void Activate()
    {
        try
        {
            m_Animator.Play("Activate");
        }
        catch (System.Exception)
        {
            Debug.LogError("Error, no Activate state");
        }
    }

    public void Deactivate()
    {
        try
        {
            m_Animator.Play("Deactivate");
        }
        catch (System.Exception)
        {
            Debug.LogError("Error, no Deactivate state");
        }
    }
}
