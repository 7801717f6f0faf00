/*
 * Loads the scene named by the string argument, replacing the current one.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {
	public void ChangeToScene(string sceneToChangeTo)
	{
		Application.LoadLevel (sceneToChangeTo);
	}
}
