/*
 * Replaces the hidden system cursor with this object, which follows the mouse's world position
 * every frame. A 2D raycast along the camera ray under the mouse sets Hovering when it hits any
 * collider. A left click while hovering fires the Firing trigger.
 */
using UnityEngine;


public class mouseCursor : MonoBehaviour
{
    private Animator Animation;
    private bool hover;

    // Use this for initialization
    void Start()
    {
        Cursor.visible = false;
        Animation = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Assigning the result to a Vector2 drops z, so the cursor object is placed at z 0.
        Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = mousePosition;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The returned RaycastHit2D converts to true only when a collider was hit.
        if (Physics2D.Raycast(ray.origin, ray.direction))
        {
            Animation.SetBool("Hovering", true);
            hover = true;
        }
        else
        {
            Animation.SetBool("Hovering", false);
            hover = false;
        }

        // This uses this frame's hover result, so a click counts only over a collider.
        if (hover && Input.GetMouseButtonDown(0))
        {
            Debug.Log("Pressed primary button.");
            Animation.SetTrigger("Firing");
        }
    }
}
