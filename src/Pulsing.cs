using UnityEngine;


/// <summary>
/// While the mouse is over this object's collider, the cursor texture is swapped in and Hovering is
/// set on the animator of the object named Cursor. Leaving restores the system cursor and clears
/// Hovering.
/// </summary>
public class Pulsing : MonoBehaviour
{
    public Texture2D cursor;
    public Animator Animation;
    public GameObject temp;
    void OnMouseOver()
    {
        //change cursor when hovering over button
        Cursor.SetCursor(cursor, Vector2.zero, CursorMode.Auto);
        // OnMouseOver fires every frame while hovering, so this lookup by name is repeated each
        // frame.
        GameObject.Find("Cursor").GetComponent<Animator>().SetBool("Hovering", true);
    }

    void OnMouseExit()
    {
        //return standard cursor
        Cursor.SetCursor(null,Vector2.zero, CursorMode.Auto);
        GameObject.Find("Cursor").GetComponent<Animator>().SetBool("Hovering", false);

    }
}
