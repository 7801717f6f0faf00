/*
 * Sets the animator's playback speed once at start from an inspector value clamped to 0–1, so the
 * animation can only run at normal speed or slower.
 */
using UnityEngine;

public class animationSpeedControl : MonoBehaviour {
	[Range(0.0f,1.0f)]
	[SerializeField] float animationspeed = 1f;
	private Animator animator;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();
		animator.speed = animationspeed;
	}
}
