using UnityEngine;

/// <summary>
/// Puts this object on the DeathZone layer at start, which the character checks on collision.
/// </summary>
public class DeathZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.layer = LayerMask.NameToLayer("DeathZone");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
