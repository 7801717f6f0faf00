using UnityEngine;

/// <summary>
/// Keeps this object on the mouse pointer and hides the system cursor, so the object itself stands
/// in as the visible cursor.
/// </summary>
public class CanvasMouseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Cursor.visible = false;
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = mousePosition;
	}
}
