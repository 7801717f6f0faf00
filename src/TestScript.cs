using UnityEngine;

/// <summary>
/// Logs a greeting at start and does nothing else.
/// </summary>
public class TestScript : MonoBehaviour
{
	// Use this for initialization
	void Start () {
        Debug.Log("Hello, world!");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
