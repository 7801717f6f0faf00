/*
 * A trigger box on the character that turns wall contact into a turn-around. It reacts to a solid
 * collider on the Default layer, or to a Pushable on enter or stay. It finds which side the
 * contact is on and calls BumpIntoWall on the parent character. A Pushable with room to move on
 * that side is left alone, so the character can push it.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[RequireComponent(typeof(BoxCollider2D))]
public class TriggerCollider : MonoBehaviour
{

	private PlatformerCharacter2D_Bride player;

	// Use this for initialization
	void Start ()
	{
		player = gameObject.GetComponentInParent<PlatformerCharacter2D_Bride>();
	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		CheckCollision(collision);
	}

	void OnTriggerStay2D(Collider2D collision)
	{
		// Stay events are handled only for pushables, so a crate that becomes blocked during a
		// push still causes a bounce.
		if (collision.gameObject.GetComponent<Pushable>())
		{
			CheckCollision(collision);
		}
	}

	private void CheckCollision(Collider2D collision)
	{
		Pushable collisionPushable = collision.gameObject.GetComponent<Pushable>();
		// Trigger colliders on the Default layer are ignored, but any Pushable counts whatever its
		// layer.
		if ((collision.gameObject.layer == LayerMask.NameToLayer("Default")
		     && !collision.isTrigger)
		    || collisionPushable != null)
		{
			Vector3 col = GetComponent<Collider2D>().bounds.center;
			// The point on the other collider closest to this box's centre decides the side. For
			// example, with the centre at x 2 and the closest point at x 2.5, the wall is on the
			// right.
			bool isRightWall = collision.ClosestPoint(col).x > col.x;


			if (collisionPushable != null)
			{
				if ((isRightWall && !collisionPushable.CanBePushedRight())
				    || (!isRightWall && !collisionPushable.CanBePushedLeft()))
				{

					Debug.Log("Can't push, time to bounce");
					player.BumpIntoWall(isRightWall);
				}
				else
				{
					//let the pushing happen
				}
			}
			else
			{
				player.BumpIntoWall(isRightWall);
			}
		}
	}
}
