/*
 * At start, copies wind_speed into the animator's fan_speed integer so the fan begins at that
 * speed.
 */
using UnityEngine;

public class Wind_Speed_Controll_InPrefab : MonoBehaviour {
	public int wind_speed;

	private Animator animator;

	void Update () {
	}

	void Start(){
		animator = GetComponent<Animator> ();
		animator.SetInteger ("fan_speed", wind_speed);
	}
}
